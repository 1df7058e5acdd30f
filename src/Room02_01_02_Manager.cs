/*
 * Shows the model close-up. Only when the bookshelf panel flag is Grape does it show a doll
 * sprite: itemOnImage while the doll is still there and itemOffImage once it has been taken. The
 * get-doll button appears only with itemOnImage. Start subscribes getItem to pick-up events so the
 * view redraws as soon as the doll is taken here.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋2（不思議な広場）、模型前
/// </summary>
public class Room02_01_02_Manager : MonoBehaviour {
    // 画像
    [SerializeField] private Sprite defaultImage = null;
    [SerializeField] private Sprite itemOnImage = null;
    [SerializeField] private Sprite itemOffImage = null;

    // ボタン
    [SerializeField] private GameObject getDollButton = null;

    // Use this for initialization
    void Start () {
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.GetItemArea, getItem);
    }

    /// <summary>
    /// 画面の表示
    /// </summary>
    void OnEnable () {
        changeScreen();
    }

    private void getItem(GameObject go) {
        ItemArea itemGet = go.GetComponent<ItemArea>();
        // The listener stays registered while this object is inactive, so pick-up events are
        // ignored unless this view is in the hierarchy.
        if(gameObject.activeInHierarchy) {
            if(itemGet.Item == ItemTypes.Doll) {
                changeScreen();
            }
        }
    }

    /// <summary>
    /// 状態に応じて表示
    /// </summary>
    private void changeScreen() {
        // アイテム確認
        bool gotItem = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Doll);  

        // 模型確認
        LogicStatus flagStatus = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(LogicFlags.SetPanelOnBookShelf);
        Sprite nextImage = this.defaultImage;
        if(flagStatus == LogicStatus.Grape) {
            // With Grape and the doll not yet got, this gives itemOnImage with the button shown;
            // after pickup, getItem reruns this and gives itemOffImage with the button hidden.
            nextImage = gotItem ? itemOffImage : itemOnImage;
        }

        // 更新
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = nextImage;

        // ボタン
        this.getDollButton.SetActive(nextImage == this.itemOnImage);
    }
}
