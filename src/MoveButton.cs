/*
 * Moves a target image through a configured list of local positions, one step per click, and
 * exposes the current position index for a checker button. The Start game event returns the image
 * to the first position.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;
using PrineVan.UI;

public class MoveButton : BaseButton {

	[SerializeField]
	private Vector3[] movePositions;

	[SerializeField]
	private Image targetImage;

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

		// Wraps after the last position: with three positions, index 2 becomes 3 here and is reset
		// to 0.
		if(currentIndex >=  movePositions.Length){
			currentIndex = 0;
		}

		// 表示の反映
		moveTarget ();
	}

	// ゲームへ
	private void showGame(GameObject go)
	{
		// 数字を元に戻す
		currentIndex = 0;

		// 表示の反映
		moveTarget ();
	}


	private void moveTarget()
	{
		targetImage.transform.localPosition = movePositions[currentIndex];
	}
}
