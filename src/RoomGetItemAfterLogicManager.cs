/*
 * Extends the item-pickup screen with an earlier puzzle step. Until flagType is Clear, the screen
 * shows beforeImage and inputUI and hides the item button. Once the flag is Clear, it hides
 * inputUI and defers to the base logic, which chooses the image and button from the item's status.
 * Start keeps the base item-got subscription and also listens for logicType, redrawing when that
 * event arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// ロジック開始時にアイテムを入手するシーンのイベントを管理するクラス
/// </summary>
public class RoomGetItemAfterLogicManager : RoomGetItemManager
{
    //--------------------
    // フィールド
    //--------------------

    // ロジック用タイプ
    [SerializeField]
    protected GameEventType logicType;

    // ロジック用フラグ
    [SerializeField]
    protected LogicFlags flagType;

    // ロジック前の画像
    [SerializeField]
    protected Sprite beforeImage;

    // 入力UI
    [SerializeField]
    protected GameObject inputUI;

    //--------------------
    // メソッド
    //--------------------

    /// <summary>
    /// 起動時に呼ばれるメソッド
    /// </summary>
    protected override void Start()
    {
        // Keeps the base GetItemArea listener; without it the screen would not redraw when the
        // item is picked up.
        base.Start();

        // ロジックイベント追加
        PrineVan.Common.SingletonMonoBehaviour<PrineVan.Common.EventManager>.Instance.AddListener(
            (int)logicType,
            this.correctLogic
        );
    }

    /// <summary>
    /// ロジックイベント処理メソッド
    /// </summary>
    /// <param name="go">イベント送信元のGameObject</param>
    protected void correctLogic(GameObject go)
    {
        // 画面切り替え
        changeScreen();
    }

    /// <summary>
    /// 画面切り替えのメソッド
    /// </summary>
    protected override void changeScreen()
    {
        // フラグを取得
        LogicStatus status = PrineVan.Common.SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(flagType);
        // Only LogicStatus.Clear counts as solved; any other status keeps the puzzle view with
        // inputUI showing.
        bool isClear = (status == LogicStatus.Clear) ? true : false;

        // 入力ＵＩを表示
        inputUI.SetActive(!isClear);

        // ロジック［０］のとき
        if (isClear == false)
        {
            // ロジック前の姿に切り替える
            // アイテムボタンを非表示
            itemButton.SetActive(false);

            // スプライト設定
            Sprite newSprite = this.beforeImage;

            // 画像を置き換え
            Image image = this.GetComponent<Image>();
            image.sprite = newSprite;
        }
        else
        {
            //  ロジック［０］以外ならアイテム入手前かチェックする
            base.changeScreen();
        }
    }
}
