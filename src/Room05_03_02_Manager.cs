using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;
using System.Collections;

/// <summary>
/// Room05_03_02 manager.
/// </summary>
public class Room05_03_02_Manager : MonoBehaviour
{ 

		[SerializeField] protected Sprite itemOnImage;
		[SerializeField] protected Sprite animeImage;
		[SerializeField] protected Sprite itemOffImage;
		[SerializeField] protected GameObject usedKnifeButton;

		/// <summary>
		/// Start this instance.
		/// </summary>
		protected virtual void Start ()
		{
				// listen to game events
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
		protected virtual void usedItem (GameObject go)
		{
				ItemUsedArea item = go.GetComponent<ItemUsedArea> ();
				// change image
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.Knife) {
						// No flag is saved here, so changeScreen depends on DataManager already
						// marking the knife used.
						StartCoroutine (animeCutRope ());
				}
		}
		//	コルーチン:Wait Button
		private IEnumerator animeCutRope ()
		{
				usedKnifeButton.SetActive (false); 
				Image screenImage = GetComponent<Image> ();
				//	アニメーション
				foreach (Sprite s in new Sprite[] {animeImage,itemOffImage}) {
						screenImage.sprite = s;
						yield return new WaitForSeconds (0.5f);
				}
				SingletonMonoBehaviour<EventManager>.Instance.SendEvent ((int)GameEventType.ReversalClick, this.gameObject);
		}
		/// <summary>
		/// Changes the screen.
		/// </summary>
		protected virtual void changeScreen ()
		{
				// Once the knife is used the empty picture shows and the knife button stays
				// hidden.
				bool isClear = DataManager.Instance.UsedItem (ItemTypes.Knife);

				Sprite image = isClear ? itemOffImage : itemOnImage;

				Image screenImage = this.GetComponent<Image> ();
				screenImage.sprite = image;
				//	item button
				usedKnifeButton.SetActive (image == itemOnImage);
		}
}
