using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Room06_03 manager.
/// </summary>
public class Room06_03_Manager : MonoBehaviour
{ 

		[SerializeField] protected Sprite defaultImage;
		[SerializeField] protected Sprite itemOnImage;
		[SerializeField] protected Sprite itemOffImage;
		[SerializeField] protected GameObject usedButton;
		[SerializeField] protected GameObject getButton;

		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start ()
		{
				// listen to game events

				//	Item
				SingletonMonoBehaviour<EventManager>.Instance.AddListener ((int)GameEventType.GetItemArea, new EventDelegate (getItem));
				//	Used Item
				SingletonMonoBehaviour<EventManager>.Instance.AddListener ((int)GameEventType.UsedItemArea, new EventDelegate (usedItem));
		}

		/// <summary>
		/// Raises the enable event.
		/// </summary>
		void OnEnable ()
		{
				changeScreen ();
		}
		//	used item
		void usedItem (GameObject go)
		{
				ItemUsedArea item = go.GetComponent<ItemUsedArea> ();
				// change image
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.Scoop) {
						changeScreen ();
				}
		}
		//	 get item
		void getItem (GameObject go)
		{
				ItemArea item = go.GetComponent<ItemArea> ();
				// change image
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.Box) {
						changeScreen ();
				}
		}

		/// <summary>
		/// Changes the screen.
		/// </summary>
		void changeScreen ()
		{
				// Until the scoop is used the default picture shows with the use button; after
				// that the box pickup decides the picture.
				bool isUsedScoop = DataManager.Instance.UsedItem (ItemTypes.Scoop);
				Sprite image = defaultImage;
				if (isUsedScoop) {
						bool isClear = DataManager.Instance.GotItem (ItemTypes.Box);
						image = isClear ? itemOffImage : itemOnImage;
				}
				
				Image screenImage = this.GetComponent<Image> ();
				screenImage.sprite = image;
				//	item ボタン
				usedButton.SetActive (image == defaultImage);
				getButton.SetActive (image == itemOnImage);
		}
}
