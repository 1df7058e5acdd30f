/*
 * Hides the lock image once WindowHandle has been used; this is checked only when the screen is
 * enabled.
 */
using UnityEngine;
using PrineVan.Common;

public class Room01_Manager : MonoBehaviour {
    [SerializeField]
    private GameObject imgLock;

    void OnEnable() {
        changeScreen();
    }

    private void changeScreen() {
        bool usedItem = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.WindowHandle);
        imgLock.SetActive(!usedItem);
    }
}
