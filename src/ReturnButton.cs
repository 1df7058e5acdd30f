/*
 * Plays the button sound, shows an interstitial ad, then sends the Title event, which
 * ScreenManager handles by showing the start screen.
 */
using PrineVan.Adsense;
using PrineVan.Common;
using PrineVan.UI;

public class ReturnButton : BaseButton {

	protected override void clickButton()
	{
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play (SoundEffectTypes.Button);

		SingletonMonoBehaviour<AdmobInterstitialManager>.Instance.Display();

		SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)GameEventType.Title,gameObject);
	}
}
