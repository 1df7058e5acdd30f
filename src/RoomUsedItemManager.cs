/*
 * Switches a room image between its before and after pictures for one item, based on the item
 * status saved in DataManager. Start subscribes to item-used events. When the matching item is
 * used while the screen is active, and on every OnEnable, changeScreen rereads the status so the
 * screen follows saved data. Subclasses override usedItem and changeScreen to add a saved flag or
 * a zoom button.
 */
using UnityEngine;
using PrineVan.Common;
using UnityEngine.UI;

public class RoomUsedItemManager : MonoBehaviour
{
    //--------------------
    // フィールド
    //--------------------

    // アイテムタイプ
    // MEMO:[enum型]アイテムの値列挙型
    [SerializeField]
    protected ItemTypes itemType;

    // アイテム使用前の画像
    [SerializeField]
    protected Sprite beforeImage;

    // アイテム使用後の画像
    [SerializeField]
    protected Sprite afterImage;

    //アイテムを使用したボタン
    [SerializeField]
    protected GameObject usedItemButton;

    //--------------------
    // Mono関連メソッド
    //--------------------

    /// <summary>
    /// 起動時呼出メソッド
    /// </summary>
    protected virtual void Start()
    {
        //アイテム使用イベントEventManagerにListenerを追加する
        PrineVan.Common.SingletonMonoBehaviour<PrineVan.Common.EventManager>.Instance.AddListener(
            (int)GameEventType.UsedItemArea,
            this.usedItem
        );
    }

    /// <summary>
    /// 有効になったときに実行するメソッド
    /// </summary>
    private void OnEnable()
    {
        //画面切り替え
        changeScreen();
    }

    /// <summary>
    /// アイテムが使用された時に呼び出すメソッド
    /// </summary>
    /// <param name="go">イベントを起こしたゲームオブジェクト</param>
    protected virtual void usedItem(GameObject go)
    {
        //ゲームオブジェクトからコンポーネントを取得
        ItemUsedArea component = go.GetComponent<ItemUsedArea>();
        // もし、アクティブ状態で対象のアイテムなら
        if (this.gameObject.activeInHierarchy &&
            component.Item == itemType)
        {
            // 処理
            changeScreen();
        }
    }

    /// <summary>
    /// 画面切り替えのメソッド
    /// </summary>
    protected virtual void changeScreen()
    {
        // アイテムを使用したかをチェック
        // MEMO : ItemStatus は enum型
        ItemStatus status = PrineVan.Common.SingletonMonoBehaviour<DataManager>.Instance.GetItemStatus(itemType);
        // Only Used gives afterImage; None and every other status keep beforeImage.
        Sprite newSprite = (status == ItemStatus.Used) ? afterImage : beforeImage;

        // スプライト変更
        Image screenImage = this.GetComponent<Image>();
        screenImage.sprite = newSprite;

        // 使用済みアイテムボタンの表示切替
        if (usedItemButton != null)
        {
            // The use button shows exactly while beforeImage is shown. An unassigned button is
            // skipped, so rooms without one still redraw.
            usedItemButton.SetActive(newSprite == beforeImage);
        }
    }
}
