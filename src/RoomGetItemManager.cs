using UnityEngine;
using PrineVan.Common;
using UnityEngine.UI;

/// <summary>
/// The screen shows itemOnImage, and the item button, only while the item is not picked up yet
/// (None); any other status shows itemOffImage.
/// </summary>
public class RoomGetItemManager : MonoBehaviour
{
    //--------------------
    // フィールド
    //--------------------

    // アイテムタイプ
    // MEMO:[enum型]アイテムの値列挙型
    [SerializeField]
    protected ItemTypes itemType;

    // アイテムを持っている時の画像
    [SerializeField]
    protected Sprite itemOnImage;

    // アイテムを持っていない時の画像
    [SerializeField]
    protected Sprite itemOffImage;

    //アイテムボタン
    [SerializeField]
    protected GameObject itemButton;

    //--------------------
    // Mono関連メソッド
    //--------------------
    /// <summary>
    /// 起動時呼出メソッド
    /// </summary>
    protected virtual void Start()
    {
        //アイテムゲットイベントEventManagerにListenerを追加する
        PrineVan.Common.SingletonMonoBehaviour<PrineVan.Common.EventManager>.Instance.AddListener(
            (int)GameEventType.GetItemArea,
            this.getItem
        );
    }
    /// <summary>
    /// 有効になったときに実行するメソッド
    /// </summary>
    protected virtual void OnEnable()
    {
        //画面切り替え
        changeScreen();
    }

    /// <summary>
    /// アイテムが入手された時に呼び出すメソッド
    /// </summary>
    /// <param name="go">イベントを起こしたゲームオブジェクト</param>
    protected virtual void getItem(GameObject go)
    {
        //ゲームオブジェクトからコンポーネントを取得
        ItemArea component = go.GetComponent<ItemArea>();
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
        // アイテムを持っているかチェック
        // MEMO : ItemStatus は enum型
        ItemStatus status = PrineVan.Common.SingletonMonoBehaviour<DataManager>.Instance.GetItemStatus(itemType);
        // Status None (not picked up yet) shows itemOnImage; every other status, including Used,
        // falls back to itemOffImage.
        Sprite newSprite = (status == ItemStatus.None) ? itemOnImage : itemOffImage;

        //イメージコンポーネントを取得
        Image screenImage = this.GetComponent<Image>();

        // スプライト変更
        screenImage.sprite = newSprite;

        //（ボタンが指定されていたら）アイテムボタンの表示切替
        if (itemButton != null)
        {
            // The button follows the chosen sprite, so if itemOnImage and itemOffImage are the
            // same sprite the button is always shown.
            itemButton.SetActive(newSprite == itemOnImage);
        }
    }
}
