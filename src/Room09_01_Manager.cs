/*
 * upLeaf is per-visit state and is not saved. It is cleared in Start and OnEnable, so each visit
 * starts with the leaf down. A TapSquirrelLeaf event that arrives while the view is visible sets
 * upLeaf and redraws. A SquirrelKey pickup also redraws.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Room09_01 manager.
/// </summary>
public class Room09_01_Manager : MonoBehaviour
{ 
		[SerializeField] protected Sprite defaultImage;
		[SerializeField] protected Sprite itemOnImage;
		[SerializeField] protected Sprite itemOffImage;
		[SerializeField] protected GameObject itemButton;
		[SerializeField] protected GameObject tapButton;

		bool upLeaf;

		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start ()
		{
				upLeaf = false;
				// listen to game events

				//	Item
				SingletonMonoBehaviour<EventManager>.Instance.AddListener ((int)GameEventType.GetItemArea, new EventDelegate (getItem));
				//	Leaf
				SingletonMonoBehaviour<EventManager>.Instance.AddListener ((int)GameEventType.TapSquirrelLeaf, new EventDelegate (tapLeaf));
		}

		/// <summary>
		/// Raises the enable event.
		/// </summary>
		void OnEnable ()
		{
				// upLeaf is cleared before the redraw, so the view reopens on the default sprite
				// with the tap button shown.
				upLeaf = false;
				changeScreen ();
		}
		//	 get item
		void getItem (GameObject go)
		{
				ItemArea item = go.GetComponent<ItemArea> ();
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.SquirrelKey) {
						changeScreen ();
				}
		}
		//	leaf
		void tapLeaf (GameObject go)
		{
				if (this.gameObject.activeInHierarchy) {
						// The event sender is ignored, so any TapSquirrelLeaf event lifts the leaf
						// while this view is visible.
						upLeaf = true;
						changeScreen ();
				}
		}

		/// <summary>
		/// Changes the screen.
		/// </summary>
		void changeScreen ()
		{
				Sprite image = defaultImage;
				// With the leaf down, the key check is skipped. With the leaf up and the key
				// taken, itemOffImage is used and both buttons are hidden.
				if (upLeaf) {
						bool isClear = DataManager.Instance.GotItem (ItemTypes.SquirrelKey);
						image = isClear ? itemOffImage : itemOnImage;
				}
				Image screenImage = this.GetComponent<Image> ();
				screenImage.sprite = image;
				//	item ボタン
				itemButton.SetActive (image == itemOnImage);
				tapButton.SetActive (image == defaultImage);
		}
}
