/*
 * Shows a closed view with an input UI. When any Correct event arrives while the view is visible,
 * it hides the input, shows the open sprite for half a second, then sends ReversalClick with this
 * object as sender. Enabling the view again resets it to the default sprite with the input shown.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;
using System.Collections;

/// <summary>
/// Room05_03_01 manager.
/// </summary>
public class Room05_03_01_Manager : MonoBehaviour
{ 

		[SerializeField] private Sprite defaultImage;
		[SerializeField] private Sprite openImage;
		[SerializeField] private GameObject inputUI;

		/// <summary>
		/// Start this instance.
		/// </summary>
		protected virtual void Start ()
		{
				// listen to game events
				//	Correct
				SingletonMonoBehaviour<EventManager>.Instance.AddListener ((int)GameEventType.Correct, new EventDelegate (correctMarronInFire));
		}

		/// <summary>
		/// Raises the enable event.
		/// </summary>
		protected virtual void OnEnable ()
		{
				changeScreen ();
		}
		private void correctMarronInFire (GameObject go)
		{
				// The sender of the Correct event is not checked, so any Correct event starts the
				// animation while this view is visible.
				if (this.gameObject.activeInHierarchy) {
						StartCoroutine (animeOpenDoor ());
				}
		}
		//	コルーチン:Wait
		private IEnumerator animeOpenDoor ()
		{
				inputUI.SetActive (false);
				Image screenImage = GetComponent<Image> ();
				screenImage.sprite = openImage;
				yield return new WaitForSeconds (0.5f);
				SingletonMonoBehaviour<EventManager>.Instance.SendEvent ((int)GameEventType.ReversalClick, this.gameObject);
		}

		/// <summary>
		/// Changes the screen.
		/// </summary>
		protected virtual void changeScreen ()
		{
				Image screenImage = GetComponent<Image> ();
				screenImage.sprite = defaultImage;
				inputUI.SetActive (true);
		}
}
