using PrineVan.Common;
using PrineVan.UI;
using SocialConnector;
using UnityEngine;

public class ShareButton : BaseButton {
	[SerializeField]
	private string message;
	[SerializeField]
	private string iosUrl;
	[SerializeField]
	private string androidUrl;

	/** ボタンをクリックした際の処理 */
	protected override void clickButton() {
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Button);

		#if UNITY_IOS
		var url = iosUrl;
		#elif UNITY_ANDROID
		var url = androidUrl;
		#else
		var url = androidUrl;
		#endif

		SocialConnector.SocialConnector.Share(message, url);
	}
}
