/*
 * Rotates an object about the Z axis through a configured list of angles, one step per click, and
 * exposes the current index for a checker button. The Start game event returns it to the first
 * angle.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;

public class RoundButton : BaseButton {

	[SerializeField]
	private GameObject imageButton;

	[SerializeField]
	private int[] degrees;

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

		// Wraps after the last angle: with the angles 0, 90 and 180, index 2 becomes 3 here and
		// goes back to 0.
		if(currentIndex >= degrees.Length){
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
		//回転
		imageButton.transform.rotation = Quaternion.Euler(0, 0, degrees[currentIndex]);
	}
}
