/*
 * Tracks two uses in order: leaves, then a lit match. Using the leaves redraws at once. Using the
 * match plays fireAnimeImages at half a second per frame, then redraws. changeScreen always resets
 * the sprite to default and derives the overlays and buttons only from the two saved UsedItem
 * checks.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;
using System.Collections;

/// <summary>
/// Room06_01 manager.
/// </summary>
public class Room06_01_Manager : MonoBehaviour
{ 

		[SerializeField] private Sprite defaultImage;
		[SerializeField] private Sprite[] fireAnimeImages;
		[SerializeField] protected GameObject leaveImage;
		[SerializeField] protected GameObject afterImage;
		[SerializeField] protected GameObject usedItemButton;
		[SerializeField] protected GameObject usedMatchButton;
		[SerializeField] protected GameObject zoomButton;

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
				if (this.gameObject.activeInHierarchy) {
						if (item.Item == ItemTypes.Leaves) {
								changeScreen ();
						} else if (item.Item == ItemTypes.MatchOnFire) {
								StartCoroutine (animeFire ());
						}
				} 
		}
		//	コルーチン:Wait Button
		private IEnumerator animeFire ()
		{
				// The overlays and the match button are hidden so the fire frames show alone. The
				// closing changeScreen restores them from the saved flags.
				usedMatchButton.SetActive (false); 
				leaveImage.SetActive (false);
				afterImage.SetActive (false);
				Image screenImage = GetComponent<Image> ();
				foreach (Sprite s in fireAnimeImages) {
						screenImage.sprite = s;	
						// The animation lasts half a second times the number of frames. With an
						// empty array, the view redraws immediately.
						yield return new WaitForSeconds (0.5f);
				}
				changeScreen ();
		}
		/// <summary>
		/// Changes the screen.
		/// </summary>
		protected virtual void changeScreen ()
		{
				Image screenImage = GetComponent<Image> ();
				screenImage.sprite = defaultImage;
				bool usedLeaves = DataManager.Instance.UsedItem (ItemTypes.Leaves);
				bool usedMatch = DataManager.Instance.UsedItem (ItemTypes.MatchOnFire);

				// For example, with the leaves used and the match not used, the leaves picture and
				// the match button show, while the item and zoom buttons are hidden.
				leaveImage.SetActive (usedLeaves && !usedMatch);
				//	item ボタン
				usedItemButton.SetActive (!usedLeaves);
				afterImage.SetActive (usedMatch);
				usedMatchButton.SetActive (usedLeaves && !usedMatch);
				zoomButton.SetActive (usedMatch);
		}
}
