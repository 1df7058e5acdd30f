using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Room08_Manager.
/// </summary>
public class Room08_Manager : MonoBehaviour
{ 
		[SerializeField] private GameObject imgCover;
		[SerializeField] private GameObject imgLadder;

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
				// The cover hides once the plus driver is used; the ladder shows once the open ladder is
				// used.
				bool isClear = DataManager.Instance.UsedItem (ItemTypes.DriverPlus);
				imgCover.SetActive (!isClear);
				bool isClearLadder = DataManager.Instance.UsedItem (ItemTypes.LadderOpen);
				imgLadder.SetActive (isClearLadder);
		}
}
