/*
 * Draws the open-window view from saved progress: the acorn until it is got, the apple once it is
 * used, and the box once CorrectWarm is clear. It redraws on enable, and on an acorn pickup while
 * this screen is active.
 */
using UnityEngine;
using PrineVan.Common;

public class Room01_02_open_Manager : MonoBehaviour {
    [SerializeField]
    private GameObject imgAcorn;
    [SerializeField]
    private GameObject imgApple;
    [SerializeField]
    private GameObject imgBox;
    [SerializeField]
    private GameObject acornButton;

    // Use this for initialization
    void Start () {
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.GetItemArea, getItem);
    }
    
    void OnEnable() {
        changeScreen();
    }

    private void getItem(GameObject go) {
        ItemArea ia = go.GetComponent<ItemArea>();
        // GetItemArea goes to every listener, so only the active screen reacts, and only to the acorn.
        if(gameObject.activeInHierarchy && (ia.Item == ItemTypes.Acorn)) {
            // Redraws so the acorn and its button disappear once it is picked up.
            changeScreen();
        }
    }

    private void changeScreen() {
        bool gotItem = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Acorn);
        imgAcorn.SetActive(!gotItem);
        acornButton.SetActive(!gotItem);

        bool usedApple = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Apple);
        imgApple.SetActive(usedApple);

        // Follows the flag that the apple-order puzzle saves when solved.
        bool correctBox = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectWarm);
        imgBox.SetActive(correctBox);
    }
}
