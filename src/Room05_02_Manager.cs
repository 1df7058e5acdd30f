using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Room05_02 manager.
/// </summary>
public class Room05_02_Manager : MonoBehaviour
{ 

		[SerializeField] private Sprite itemOnImage;
		[SerializeField] private Sprite itemOffImage;
		[SerializeField] private GameObject RakeButton;

		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start ()
		{
				// listen to game events

				//	Item
				SingletonMonoBehaviour<EventManager>.Instance.AddListener ((int)GameEventType.GetItemArea, new EventDelegate (getItem));
		}

		/// <summary>
		/// Raises the enable event.
		/// </summary>
		void OnEnable ()
		{
				changeScreen ();
		}
		//	 get item
		void getItem (GameObject go)
		{
				ItemArea item = go.GetComponent<ItemArea> ();
				// Only the rake pickup redraws; other items leave the picture as it is.
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.Rake) {
						changeScreen ();
				}
		}

		/// <summary>
		/// Changes the screen.
		/// </summary>
		void changeScreen ()
		{
				bool isClear = DataManager.Instance.GotItem (ItemTypes.Rake);

				// Picture and button come from one value, so the rake button shows only with the
				// rake picture.
				Sprite image = isClear ? itemOffImage : itemOnImage;

				Image screenImage = this.GetComponent<Image> ();
				screenImage.sprite = image;
				//	item ボタン
				RakeButton.SetActive (image == itemOnImage);
		}
}
