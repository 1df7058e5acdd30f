/*
 * Shows the window locked or open depending on whether WindowHandle has been used, and redraws on
 * every enable. changeScreen is virtual so a subclass can extend it.
 */
using UnityEngine;
using PrineVan.Common;

public class Room01_02_Manager : MonoBehaviour {
    [SerializeField]
    private GameObject lockImage;
    [SerializeField]
    protected GameObject lockButton;
    [SerializeField]
    protected GameObject openButton;
    
    void OnEnable() {
        changeScreen();
    }

    protected virtual void changeScreen() {
        bool usedItem = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.WindowHandle);
        lockImage.SetActive(!usedItem);
        lockButton.SetActive(!usedItem);
        openButton.SetActive(usedItem);
    }
}
