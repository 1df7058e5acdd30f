/*
 * Picks one of four sprites from whether the ladder and the scoop are owned. The item button shows
 * while the ladder is not owned, and the zoom button while the scoop is not owned. The view
 * redraws on enable and when a Ladder pickup event arrives while it is visible.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

public class Room05_03_open_Manager : MonoBehaviour
{
		[SerializeField] protected Sprite  allOnImage;
		[SerializeField] protected Sprite shavelOffImage;
		[SerializeField] protected Sprite ladderOffImage;
		[SerializeField] protected Sprite  allOffImage;
    	[SerializeField] protected GameObject itemButton;
    	[SerializeField] protected GameObject zoomButton;
    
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
				// Only a Ladder pickup triggers a redraw here. A scoop change appears on the next
				// enable.
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.Ladder) {
						changeScreen ();
				}
		}

		/// <summary>
		/// Changes the screen.
		/// </summary>
		void changeScreen ()
		{
				bool isLadder = DataManager.Instance.GotItem (ItemTypes.Ladder);
				bool isScoop = DataManager.Instance.GotItem (ItemTypes.Scoop);

				Sprite image = allOnImage;
				// The both-owned case is tested first, because either single check would also
				// match it. For example, with the ladder owned and no scoop, the result is
				// ladderOffImage.
				if (isLadder && isScoop) {
						image = allOffImage;
				} else if (isLadder) {
						image = ladderOffImage;
				} else if (isScoop) {
						image = shavelOffImage;
				}
				
				Image screenImage = this.GetComponent<Image> ();
				screenImage.sprite = image;
				//	item button
				itemButton.SetActive (!isLadder);
				zoomButton.SetActive (!isScoop);
		}
}
