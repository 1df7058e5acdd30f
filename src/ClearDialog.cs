/*
 * Plays the clear text animation each time this dialog is enabled.
 */
using TextFx;
using UnityEngine;

public class ClearDialog : MonoBehaviour {
	[SerializeField]
	private TextFxUGUI clearText;

	private void OnEnable() {
		clearText.AnimationManager.PlayAnimation(0f, 0);
	}
}
