/*
 * Adds a zoom button to the item-use screen. It reads usedItemButton after the base redraw has set
 * it and shows zoomButton exactly when the use button is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

public class RoomUsedItemWithZoomManager : RoomUsedItemManager
{
    //--------------------
    // フィールド
    //--------------------

    // ズームボタン
    [SerializeField]
    protected GameObject zoomButton;

    //--------------------
    // メソッド
    //--------------------

    protected override void changeScreen()
    {
        // 通常処理
        base.changeScreen();

        // ズームボタン表示
        zoomButton.SetActive(!usedItemButton.activeSelf);
    }
}
