using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;


public class Room07_Manager : MonoBehaviour
{
    	[SerializeField] private GameObject imgLeaves;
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
				// Same leaves check as Room07_02_Manager so both views agree.
				bool isClear = DataManager.Instance.GotItem (ItemTypes.Leaves);
				imgLeaves.SetActive (!isClear);
		}
}
