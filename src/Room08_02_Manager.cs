using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;
using System.Collections;


/// <summary>
/// Room08_02 manager.
/// </summary>
public class Room08_02_Manager : MonoBehaviour
{ 

		[SerializeField] protected Sprite boltOnImage;
		[SerializeField] protected Sprite boltOffImage;
		[SerializeField] protected Sprite itemOnImage;
		[SerializeField] protected Sprite itemOffImage;
		[SerializeField] protected GameObject usedDriverButton;
		[SerializeField] protected GameObject getAppleButton;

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
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.DriverPlus) {
						StartCoroutine (animeOpenCover ());
				} 
		}
		//	コルーチン:Wait Button
		private IEnumerator animeOpenCover ()
		{
				// The button is hidden before the wait so it cannot be used twice.
				usedDriverButton.SetActive (false); 
				Image screenImage = GetComponent<Image> ();
				screenImage.sprite = boltOffImage;
				yield return new WaitForSeconds (0.5f);
				changeScreen ();
		}
		//	 get item
		void getItem (GameObject go)
		{
				ItemArea item = go.GetComponent<ItemArea> ();
				// change image
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.Apple) {
						changeScreen ();
				}
		}

		/// <summary>
		/// Changes the screen.
		/// </summary>
		void changeScreen ()
		{
				// Bolt picture until the plus driver is used; then the apple pickup decides the picture.
				bool isClear = DataManager.Instance.UsedItem (ItemTypes.DriverPlus);
				Sprite image = boltOnImage;
				if (isClear) {
						bool isGetApple = DataManager.Instance.GotItem (ItemTypes.Apple);
						image = isGetApple ? itemOffImage : itemOnImage;
				}

				Image screenImage = this.GetComponent<Image> ();
				screenImage.sprite = image;
				//	item button
				usedDriverButton.SetActive (image == boltOnImage);
				getAppleButton.SetActive (image == itemOnImage);
		}
}
