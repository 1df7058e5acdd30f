/*
 * Cycles a button image through a configured list of sprites, one step per click, and exposes the
 * current position for a checker button. The Start game event puts it back on the first sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;
using PrineVan.UI;

public class ImagedButton : BaseButton {

	[SerializeField]
	private Sprite[] sprites;

	[SerializeField]
	private Image buttonImage;

	private int currentIndex = 0;
	public int CurrentIndex{get{return currentIndex;}}

	protected override void Start()
	{
		base.Start();

		currentIndex = 0;

		// 数字の初期化（お題出題されたタイミングで）
		SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.Start, showGame);
	}



	protected override void clickButton()
	{
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play (SoundEffectTypes.Input);

		currentIndex++;

		// Wraps after the last sprite: with two sprites, index 1 becomes 2 here and is reset to 0.
		if(currentIndex >=  sprites.Length){
			currentIndex = 0;
		}

		// 表示の反映
		DisplayIamge ();
	}

	// ゲームへ
	private void showGame(GameObject go)
	{
		// 数字を元に戻す
		currentIndex = 0;

		// 表示の反映
		DisplayIamge ();
	}


	private void DisplayIamge()
	{
		buttonImage.sprite = sprites[currentIndex];
	}
}
