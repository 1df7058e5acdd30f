/*
 * Switches among the start screen, the reset dialog and the game screen in response to game
 * events. Each handler sets all three objects, so the result does not depend on which screen was
 * showing before.
 */
using UnityEngine;
using PrineVan.Common;

public class ScreenManager : SingletonMonoBehaviour<ScreenManager> {

	[SerializeField]
	private GameObject startScreen;

	[SerializeField]
	private GameObject resetDialog;

	[SerializeField]
	private GameObject gameScreen;


	void Start () 
	{
		// Opens on the start screen whatever active state the three objects were saved with in the
		// scene.
		startScreen.SetActive (true);
		resetDialog.SetActive (false);
		gameScreen.SetActive (false);


		// シーン遷移
		SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.Title, showTitle);
		SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.Start, showGame);
		SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.ResetDialogOn, showResetDialog);
		SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.ResetDialogOff, hideResetDialog);

	}


	// タイトルへ
	private void showTitle(GameObject go)
	{
		startScreen.SetActive (true);
		resetDialog.SetActive (false);
		gameScreen.SetActive (false);
	}

	// ゲームへ
	private void showGame(GameObject go)
	{
		startScreen.SetActive (false);
		resetDialog.SetActive (false);
		gameScreen.SetActive (true);
	}


	// リセット確認（ダイアログ）
	private void showResetDialog(GameObject go)
	{
		// The start screen stays active behind the dialog, and hiding the dialog leaves only the
		// start screen showing.
		startScreen.SetActive (true);
		resetDialog.SetActive (true);
		gameScreen.SetActive (false);
	}

	// リセット確認（ダイアログ）
	private void hideResetDialog(GameObject go)
	{
		startScreen.SetActive (true);
		resetDialog.SetActive (false);
		gameScreen.SetActive (false);
	}
}
