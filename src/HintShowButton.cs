/*
 * On click it plays the button sound and asks the reward ad manager to show an ad. The completion
 * callback then sends AddReward if the ad granted a reward and FailReward if not, with this object
 * as sender.
 */
using UnityEngine;
using PrineVan.UI;
using PrineVan.Adsense;
using PrineVan.Common;

public class HintShowButton : BaseButton {

	[SerializeField]
	private AdmobRewardManager rewardManager;

	protected override void clickButton()
	{
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play (SoundEffectTypes.Button);

		rewardManager.Display (onComplete);
	}


	private void onComplete(bool rewarded)
	{
		// コールバックに応じて、ヒントを表示するために分岐

		// ヒント追加イベントの登録
		GameEventType eventType = GameEventType.AddReward;
		if(rewarded == false)
		{
			eventType = GameEventType.FailReward;
		}

		// ヒント
		SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)eventType,gameObject);
	}
}
