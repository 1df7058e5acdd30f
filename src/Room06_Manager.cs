/*
 * Sets four overlays from saved item checks only on enable, with no event listeners. Any change
 * therefore appears the next time the view is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Room06_Manager.
/// </summary>
public class Room06_Manager : MonoBehaviour
{ 
		[SerializeField] private GameObject imgLeaves;
		[SerializeField] private GameObject imgAfter;
		[SerializeField] private GameObject imgMap;
		[SerializeField] private GameObject boxButton;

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
				bool isClear = DataManager.Instance.UsedItem (ItemTypes.MatchOnFire);
				imgAfter.SetActive (isClear);
				bool isLeaves = DataManager.Instance.UsedItem (ItemTypes.Leaves);
				// The leaves picture shows only in the span after the leaves are used and before
				// the match is used.
				imgLeaves.SetActive (!isClear && isLeaves);
				bool isClearMap = DataManager.Instance.GotItem (ItemTypes.Map);
				boxButton.SetActive (isClearMap);
				bool isClearScoop = DataManager.Instance.UsedItem (ItemTypes.Scoop);
				imgMap.SetActive (isClearScoop);
		}
}
