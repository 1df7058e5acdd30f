using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Room04_Manager.
/// </summary>
public class Room04_Manager : MonoBehaviour
{ 
		/// <summary>
		/// Overview without listeners, so it only refreshes when it is enabled again.
		/// </summary>
		[SerializeField] private GameObject imgPanel;
		[SerializeField] private GameObject imgBox;

		/// <summary>
		/// Raises the enable event.
		/// </summary>
		void OnEnable ()
		{
				changeScreen ();
		}
		/// <summary>
		/// Changes the screen.
		/// </summary>
		void changeScreen ()
		{
				// Uses the same rules as Room04_02_Manager so both views agree.
				bool isClear = DataManager.Instance.GotItem (ItemTypes.PanelPumpkin);
				imgPanel.SetActive (!isClear);

				LogicStatus status = DataManager.Instance.GetFlagStatus (LogicFlags.SetDollOnSeesaw);
				imgBox.SetActive (status == LogicStatus.Left);
		}
}
