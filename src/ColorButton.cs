/*
 * Cycles an image's tint through a configured list of colors, one step per click, and exposes the
 * current position for a checker button. The Start game event puts it back on the first color.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;
using PrineVan.UI;

public class ColorButton : BaseButton {

	[SerializeField]
	private Color[] colors;

	[SerializeField]
	private Image colorImage;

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

		currentIndex++;

		// Wraps after the last color: with four colors, index 3 becomes 4 here and is reset to 0.
		if(currentIndex >= colors.Length){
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
		colorImage.color = colors[currentIndex];
	}
}
