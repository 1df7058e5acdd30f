/*
 * Scales an object through a configured list of sizes, one step per click, and exposes the current
 * index for a checker button. The Start game event returns it to the first size.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;

public class ScaleButton : BaseButton {

	[SerializeField]
	private GameObject imageButton;

	[SerializeField]
	private float[] scales;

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

		// Wraps after the last size: with the sizes 1, 1.5 and 2, index 2 becomes 3 here and goes
		// back to 0.
		if(currentIndex >= scales.Length){
			currentIndex = 0;
		}

		// 表示の反映
		show ();
	}

	// ゲームへ
	private void showGame(GameObject go)
	{
		// 数字を元に戻す
		currentIndex = 0;

		// 表示の反映
		show ();
	}


	private void show()
	{
		//拡大縮小
		imageButton.transform.localScale = new Vector3(scales[currentIndex], scales[currentIndex], scales[currentIndex]);
	}
}
