/*
 * Shows the bookshelf close-up, which has a grape panel to pick up and a book to open. The panel
 * comes from DataManager's item state. Whether the book is open is kept only in the local bookOpen
 * field, which is reset in Start and on every enable, so each visit begins with the book closed.
 * OpenBook and CloseBook events set the field and redraw, and picking up PanelGrape redraws.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋4（暗已路）、本棚
/// </summary>
public class Room04_01_01_Manager : MonoBehaviour {
    // 画像
    [SerializeField] private GameObject imgPanel = null;
    [SerializeField] private GameObject imgBook = null;
    
    // ボタン
    [SerializeField] private GameObject getPanelButton = null;
    [SerializeField] private GameObject openBookButton = null;

    // 本取得中
    bool bookOpen;

    // Use this for initialization
    void Start () {
        this.bookOpen = false;
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.GetItemArea, getItem);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.OpenBook, openBook);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.CloseBook, closeBook);
    }

    /// <summary>
    /// 画面の表示
    /// </summary>
    void OnEnable () {
        // Unlike the panel, the open book is not saved, so leaving and returning closes it.
        this.bookOpen = false;
        changeScreen();
    }

    /// <summary>
    /// アイテム取得
    /// </summary>
    private void getItem(GameObject go) {
        ItemArea itemGet = go.GetComponent<ItemArea>();
        if(gameObject.activeInHierarchy) {
            if(itemGet.Item == ItemTypes.PanelGrape) {
                changeScreen();
            }
        }
    }

    /// <summary>
    /// 本を開く
    /// </summary>
    private void openBook(GameObject go) {
        // Book events that arrive while this view is not in the hierarchy leave bookOpen
        // unchanged.
        if(gameObject.activeInHierarchy) {
            this.bookOpen = true;
            changeScreen();
        }
    }

    /// <summary>
    /// 本を閉じる
    /// </summary>
    private void closeBook(GameObject go) {
        if(gameObject.activeInHierarchy) {
            this.bookOpen = false;
            changeScreen();
        }
    }

    /// <summary>
    /// 状態に応じて表示
    /// </summary>
    private void changeScreen() {
        // パネル確認
        bool gotItem = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.PanelGrape);

        // 設定
        this.imgPanel.SetActive(!gotItem);
        // The panel image and its button are shown together until PanelGrape is got, then both are
        // hidden.
        this.getPanelButton.SetActive(!gotItem);

        // 本
        this.imgBook.SetActive(this.bookOpen);
        // The open button hides while the book image is shown, so the book can only be opened from
        // the closed state.
        this.openBookButton.SetActive(!this.bookOpen);
    }
}
