using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// シーン切り替え＆ロジック＆フラグのクラス
/// </summary>
public class RoomChangeFlagManager : MonoBehaviour
{
    //--------------------
    // フィールド
    //--------------------

    // ロジック用フラグ
    [SerializeField]
    protected LogicFlags logicFlag;

    // フラグが立ってない時の画像
    [SerializeField]
    protected Sprite beforeImage;

    // フラグが立っている時の画像
    [SerializeField]
    protected Sprite afterImage;

    //--------------------
    // メソッド
    //--------------------

    /// <summary>
    /// 有効になった時に呼ばれるメソッド
    /// </summary>
    protected virtual void OnEnable()
    {
        // 画面切り替え
        changeScreen();
    }

    /// <summary>
    /// 画面切り替えメソッド
    /// </summary>
    protected virtual void changeScreen()
    {
        // セーブデータからフラグを取得
        LogicStatus status = PrineVan.Common.SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(logicFlag);

        // フラグの状態に応じた画像を選択
        Sprite newSprite = ((status == LogicStatus.Clear) ? afterImage : beforeImage);

        // Imageコンポーネントを取得
        Image screenImage = this.GetComponent<Image>();

        // スプライト変更
        screenImage.sprite = newSprite;
    }
}
