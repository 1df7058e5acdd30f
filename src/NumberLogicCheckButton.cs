/*
 * Compares the digit on each NumberButton with the expected answer. On a full match it plays the
 * correct sound, saves the flag as Clear and sends the configured event; otherwise it plays the
 * input sound.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;

public class NumberLogicCheckButton : BaseButton {

	[SerializeField]
	private GameEventType logicType;

	[SerializeField]
	private LogicFlags flagType;

	[SerializeField]
	private NumberButton[] buttons;

	[SerializeField]
	private int[] answers;


	protected override void clickButton()
	{
		// 判定
		bool judge = true;
		for(int i=0; i<buttons.Length; i++){
			// Compares the digit shown rather than a list index, so each answer is a digit from 0
			// to 9 at the same position as its button.
			if(buttons[i].CurrentNumber != answers[i])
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
