/*
 * Base for buttons that broadcast a configured game event with their own GameObject as sender,
 * optionally playing a configured sound first.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;

public class EventButton : BaseButton {

	[SerializeField]
	protected GameEventType eventType;

	[SerializeField]
	private SoundEffectTypes clickSeType;

	//ゲーム初期と入力ミス用ボタンの効果音をオフにこの変数で設定
	[SerializeField]
	private bool clickSoundOn = true;

	protected override void clickButton()
	{
		// The sound is skipped when clickSoundOn is unchecked in the Inspector; the event is sent
		// either way.
		if(clickSoundOn)
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play (clickSeType);

		// SendEvent(ID, Object)
		SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)eventType, this.gameObject);
	}
}
