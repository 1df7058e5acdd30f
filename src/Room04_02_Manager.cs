using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Room04_02 manager.
/// </summary>
public class Room04_02_Manager : MonoBehaviour
{ 
		/// <summary>
		/// Shared with Room04_Manager: same panel and box rules, plus buttons here.
		/// </summary>
		[SerializeField] private GameObject imgPanel;
		[SerializeField] private GameObject imgBox;
		[SerializeField] private GameObject getPanelButton;
		[SerializeField] private GameObject zoomButton;

		/// <summary>
		/// Start this instance.
		/// </summary>
		private void Start ()
		{
				// listen to game events

				//	アイテム取得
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
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.PanelPumpkin) {
						changeScreen ();
				}
		}
		/// <summary>
		/// Changes the screen.
		/// </summary>
		void changeScreen ()
		{
				bool isClear = DataManager.Instance.GotItem (ItemTypes.PanelPumpkin);
				// The panel image and its pickup button disappear together once the pumpkin panel
				// is taken.
				imgPanel.SetActive (!isClear);
				getPanelButton.SetActive (!isClear);

				LogicStatus status = DataManager.Instance.GetFlagStatus (LogicFlags.SetDollOnSeesaw);
				// Box and zoom show only while the doll flag reads Left; any other status hides
				// both.
				imgBox.SetActive (status == LogicStatus.Left);
				zoomButton.SetActive (status == LogicStatus.Left);
		}
}
