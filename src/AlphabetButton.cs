/*
 * Cycles a text label through a configured list of strings, one step per click, and exposes the
 * current position so a checker button can compare it. The Start game event puts it back on the
 * first string.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;
using UnityEngine.UI;

public class AlphabetButton : BaseButton {

	[SerializeField]
	private Text alphabetText;

	[SerializeField]
	private string[] alphabets;

	private int currentIndex = 0;
	public int CurrentIndex{get{return currentIndex;}}

	protected override void Start()
	{
		base.Start();

		currentIndex = 0;

		// 数字の初期化（お題が出題されたタイミングで）
		SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.Start, showGame);
	}



	protected override void clickButton()
	{
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play (SoundEffectTypes.Input);

		// Wraps after the last string: with three strings, index 2 becomes 3 here, fails the
		// length test and is set back to 0.
		currentIndex++;

		if(currentIndex >= alphabets.Length){
			currentIndex = 0;
		}

		// 表示の反映
		DisplayNumber ();
	}


	// ゲームへ
	private void showGame(GameObject go)
	{
		// 数字を元に戻す
		currentIndex = 0;

		// 表示の反映
		DisplayNumber ();
	}


	private void DisplayNumber()
	{
		alphabetText.text = alphabets[currentIndex];
	}
}
