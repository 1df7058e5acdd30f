using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;


public class Room07_02_Manager : MonoBehaviour
{
    	[SerializeField] private GameObject imgLeaves;
    	[SerializeField] private GameObject usedRakeButton;

		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start ()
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
		void usedItem (GameObject go)
		{
				ItemUsedArea item = go.GetComponent<ItemUsedArea> ();
				// change image
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.Rake) {
						changeScreen ();
				}
		}
		/// <summary>
		/// Changes the screen.
		/// </summary>
		void changeScreen ()
		{
				bool isClear = DataManager.Instance.GotItem (ItemTypes.Leaves);
				// Leaves and the rake button go away together once the leaves item is held.
				imgLeaves.SetActive (!isClear);
				usedRakeButton.SetActive (!isClear);
		}
}
