using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;
using System.Collections;

/// <summary>
/// Room05_01 manager.
/// </summary>
public class Room05_01_Manager : MonoBehaviour
{ 

		[SerializeField] private Sprite defaultImage;
		[SerializeField] private Sprite openImage;
		[SerializeField] protected GameObject zoomButton;

		/// <summary>
		/// Start this instance.
		/// </summary>
		protected virtual void Start ()
		{
				// listen to game events
				//	Setting
				SingletonMonoBehaviour<EventManager>.Instance.AddListener ((int)GameEventType.BoxSetPanel, new EventDelegate (openMiddleDoor));
		}

		/// <summary>
		/// Raises the enable event.
		/// </summary>
		protected virtual void OnEnable ()
		{
				changeScreen ();
		}
		private void openMiddleDoor (GameObject go)
		{
				// Any BoxSetPanel event starts the door animation; the sender is not checked.
				if (this.gameObject.activeInHierarchy) {
						StartCoroutine (animeOpenDoor ());
				}
		}
		//	コルーチン:Wait
		private IEnumerator animeOpenDoor ()
		{
				// Zoom is hidden first so the player cannot leave during the half-second wait.
				zoomButton.SetActive (false);
				Image screenImage = GetComponent<Image> ();
				screenImage.sprite = openImage;
				yield return new WaitForSeconds (0.5f);
				// Goes back down after the open picture has shown for half a second.
				SingletonMonoBehaviour<EventManager>.Instance.SendEvent ((int)GameEventType.ReversalClick, this.gameObject);
		}

		/// <summary>
		/// Changes the screen.
		/// </summary>
		protected virtual void changeScreen ()
		{
				Image screenImage = GetComponent<Image> ();
				// Always resets to the closed door; nothing saved makes this screen open on
				// enable.
				screenImage.sprite = defaultImage;
				zoomButton.SetActive (true);
		}
}
