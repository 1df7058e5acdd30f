/*
 * Shows a single digit that counts up by one on each click and exposes its value for a checker
 * button. The Start game event sets it back to 0.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;
using UnityEngine.UI;

public class NumberButton : BaseButton {

	[SerializeField]
	private Text numberText;

	private int currentNumber = 0;
	public int CurrentNumber{get{return currentNumber;}}

	protected override void Start()
	{
		base.Start();

		currentNumber = 0;

		// 数字の初期化（お題が出題されたタイミングで）
		SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.Start, showGame);
	}



	protected override void clickButton()
	{
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play (SoundEffectTypes.Input);

		// 0~９、０に戻る
		currentNumber++;

		// Counts from 0 to 9: from 9 the increment gives 10, which is greater than 9 and wraps to
		// 0.
		if(currentNumber > 9){
			currentNumber = 0;
		}

		// 表示の反映
		DisplayNumber ();
	}


	// ゲームへ
	private void showGame(GameObject go)
	{
		// 数字を元に戻す
		currentNumber = 0;

		// 表示の反映
		DisplayNumber ();
	}


	private void DisplayNumber()
	{
		numberText.text = currentNumber.ToString();
	}
}
