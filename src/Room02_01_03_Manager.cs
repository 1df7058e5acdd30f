/*
 * Shows the doll close-up. It works like the bookshelf close-up, but it opens when the bookshelf
 * panel flag is Pumpkin. On each enable it swaps the sprite and shows the zoom button only in that
 * case.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋2（不思議な広場）、人形前
/// </summary>
public class Room02_01_03_Manager : MonoBehaviour {
    // 画像
    [SerializeField] private Sprite defaultImage = null;
    [SerializeField] private Sprite openImage = null;

    // ボタン
    [SerializeField] private GameObject zoomButton = null;

    // Use this for initialization
    void Start () {
    }

    /// <summary>
    /// 画面の表示
    /// </summary>
    void OnEnable () {
        changeScreen();
    }

    /// <summary>
    /// 状態に応じて表示
    /// </summary>
    private void changeScreen() {
        // 模型確認
        LogicStatus flagStatus = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(LogicFlags.SetPanelOnBookShelf);
        Sprite nextImage = this.defaultImage;
        // Pumpkin is the only status that opens this view; other statuses keep defaultImage with
        // the zoom button hidden.
        if(flagStatus == LogicStatus.Pumpkin) {
            nextImage = this.openImage;
        }

        // 更新
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = nextImage;

        // ボタン
        this.zoomButton.SetActive(nextImage == this.openImage);
    }
}
