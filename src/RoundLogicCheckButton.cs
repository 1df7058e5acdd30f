/*
 * Compares the index of each RoundButton with the expected value. On a full match it plays the
 * correct sound, saves the flag as Clear and sends the configured event; otherwise it plays the
 * input sound.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;

public class RoundLogicCheckButton : BaseButton {

	[SerializeField]
	private GameEventType logicType;

	[SerializeField]
	private LogicFlags flagType;

	[SerializeField]
	private RoundButton[] buttons;

	[SerializeField]
	private int[] answers;


	protected override void clickButton()
	{
		// 判定
		bool judge = true;
		// Stops at the first mismatch. Index i is read from both arrays, so answers needs an entry
		// for every button.
		for(int i=0; i<buttons.Length; i++){
			if(buttons[i].CurrentIndex != answers[i])
			{
				judge = false;
				break;
			}
		}

		// 正誤結果
		if(judge == true){
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play (SoundEffectTypes.Correct);
			SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(flagType, LogicStatus.Clear);
			SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)logicType, this.gameObject);
		}else{
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play (SoundEffectTypes.Input);
		}
	}
}
