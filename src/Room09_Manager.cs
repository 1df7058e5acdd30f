/*
 * Controls a room screen built around the squirrel key. While DataManager reports the key unused,
 * its use button shows; once the key is used, the zoom button shows instead. Using the key while
 * this screen is active does not save or redraw anything here. It only sends a ReversalClick event
 * with this GameObject as the sender.
 */
using UnityEngine;
using PrineVan.Common;

public class Room09_Manager : MonoBehaviour
{
    //--------------------
    // フィールド
    //--------------------

    // 使用済みボタン
    [SerializeField]
    private GameObject usedKeyButton;

    // ズームボタン
    [SerializeField]
    private GameObject zoomButton;

    //--------------------
    // メソッド
    //--------------------

    /// <summary>
    /// 起動時に呼ばれるメソッド
    /// </summary>
    private void Start()
    {
        // Registration outlasts deactivation of this object, so usedItem checks activeInHierarchy
        // to ignore uses made on other screens.
        PrineVan.Common.SingletonMonoBehaviour<PrineVan.Common.EventManager>.Instance.AddListener(
            (int)GameEventType.UsedItemArea,
            usedItem
        );
    }

    /// <summary>
    /// 有効になった時に呼ばれるメソッド
    /// </summary>
    private void OnEnable()
    {
        // The buttons are set only here, from saved data, each time the screen is shown.
        changeScreen();
    }

    /// <summary>
    /// アイテムが使用された時のイベント
    /// </summary>
    /// <param name="go">イベントを起こしたGameObject</param>
    private void usedItem(GameObject go)
    {
        // ゲームオブジェクトからコンポーネントを取得
        ItemUsedArea component = go.GetComponent<ItemUsedArea>();

        // もし、アクティブ状態でアイテムがキーなら
        if (this.gameObject.activeInHierarchy &&
            component.Item == ItemTypes.SquirrelKey)
        {
            // おかしなクリック時イベント発行
            PrineVan.Common.SingletonMonoBehaviour<PrineVan.Common.EventManager>.Instance.SendEvent(
                (int)GameEventType.ReversalClick,
                this.gameObject
            );
        }
    }

    private void changeScreen()
    {
        // The two buttons are always opposite: an unused key shows only usedKeyButton, and a used
        // key shows only zoomButton.
        bool isUsed = PrineVan.Common.SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.SquirrelKey);

        // 使用済みボタン表示
        usedKeyButton.SetActive(!isUsed);

        // ズーム表示
        zoomButton.SetActive(isUsed);
    }
}
