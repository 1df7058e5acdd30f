using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Room05_03_Manager.
/// </summary>
public class Room05_03_Manager : MonoBehaviour
{ 
		[SerializeField] private GameObject nobButton;
		[SerializeField] private GameObject openButton;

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

				// The knob gives way to the open button once the marron-in-fire puzzle is solved.
				bool isClear = DataManager.Instance.IsClearFlag (LogicFlags.CorrectMarronInFire);
				nobButton.SetActive (!isClear);
				openButton.SetActive (isClear);
		}
}
