/*
 * Variant of the item-use screen whose picture follows a saved logic flag instead of the item
 * status. Using the matching item while the screen is active writes flag as Clear to DataManager
 * before redrawing. changeScreen chooses afterImage only for Clear. The zoom button shows with
 * afterImage and the use button with beforeImage.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

public class RoomUsedItemWithFlagManager : RoomUsedItemWithZoomManager
{
    //--------------------
    // フィールド
    //--------------------

    // ロジック用フラグ
    [SerializeField]
    protected LogicFlags flag;

    //--------------------
    // メソッド
    //--------------------

    protected override void usedItem(GameObject go)
    {
        // ゲームオブジェクトからコンポーネントを取得
        ItemUsedArea component = go.GetComponent<ItemUsedArea>();

        // もし、アクティブ状態で対象のアイテムを使用したなら
        if (this.gameObject.activeInHierarchy &&
            component.Item == itemType)
        {
            // フラグを立てる
            PrineVan.Common.SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(flag, LogicStatus.Clear);

            // 画面切り替え
            changeScreen();
        }
    }

    /// <summary>
    /// Replaces the parent redraw entirely instead of calling it. Both usedItemButton and
    /// zoomButton must be assigned, because neither is null-checked here.
    /// </summary>
    protected override void changeScreen()
    {
        // セーブデータからフラグを取得
        LogicStatus status = PrineVan.Common.SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(flag);

        // フラグの状態に応じた画像を選択
        Sprite newSprite = ((status == LogicStatus.Clear) ? afterImage : beforeImage);

        // Imageコンポーネントを取得
        Image screenImage = this.GetComponent<Image>();

        // スプライト変更
        screenImage.sprite = newSprite;

        // 使用済みボタン表示
        usedItemButton.SetActive(newSprite == beforeImage);

        // ズームボタン表示
        zoomButton.SetActive(newSprite == afterImage);
    }
}
