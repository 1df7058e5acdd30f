/*
 * Drives one room screen whose picture depends on two saved facts: whether the acorn has been used
 * and whether the map has been picked up. Start subscribes to item-used and item-got events. Using
 * the acorn while the screen is active plays the eating frames at 0.5 s each and then redraws;
 * with three frames the redraw comes after 1.5 s. Picking up the map redraws at once. changeScreen
 * rereads both facts from DataManager each time, so the image and both buttons always follow saved
 * data.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// どんぐりありなし奥のシーンのイベントを管理するクラス
/// </summary>
public class Room09_02_Manager : MonoBehaviour
{
    //--------------------
    // フィールド
    //--------------------

    // デフォルト画像
    [SerializeField]
    private Sprite defaultImage;

    // 食べる途中の画像
    [SerializeField]
    private Sprite[] eatAnimeImages;

    // どんぐり入り画像
    [SerializeField]
    private Sprite acornImage;

    // 迷路画像
    [SerializeField]
    private Sprite mapImage;

    // 使用済みボタン
    [SerializeField]
    private GameObject usedAcornButton;

    // 迷路ボタン
    [SerializeField]
    private GameObject mapButton;

    //--------------------
    // メソッド
    //--------------------

    /// <summary>
    /// 起動時に呼ばれるメソッド
    /// </summary>
    private void Start()
    {
        // Registration outlasts deactivation of this object, which is why both handlers check
        // activeInHierarchy before acting.
        PrineVan.Common.SingletonMonoBehaviour<PrineVan.Common.EventManager>.Instance.AddListener(
            (int)GameEventType.UsedItemArea,
            usedItem
        );

        PrineVan.Common.SingletonMonoBehaviour<PrineVan.Common.EventManager>.Instance.AddListener(
            (int)GameEventType.GetItemArea,
            getItem
        );
    }

    /// <summary>
    /// 有効になった時に呼ばれるメソッド
    /// </summary>
    private void OnEnable()
    {
        // Redraws from saved state each time the screen is shown, since events sent while it was
        // inactive were filtered out.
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

        // もし、アクティブ状態でアイテムがどんぐりなら
        if (this.gameObject.activeInHierarchy &&
            component.Item == ItemTypes.Acorn)
        {
            // どんぐりアニメ表示
            StartCoroutine(animeEat());
        }
    }

    /// <summary>
    /// どんぐりアニメのコルーチン
    /// </summary>
    /// <returns></returns>
    private IEnumerator animeEat()
    {
        // 使用済みボタン非表示
        usedAcornButton.SetActive(false);

        // イメージコンポーネントを取得
        Image screenImage = this.GetComponent<Image>();

        // 食べるアニメ画像を順に表示
        foreach (Sprite s in eatAnimeImages)
        {
            // スプライト変更
            screenImage.sprite = s;

            // 指定秒待つ
            yield return new WaitForSeconds(0.5f);
        }

        // 画面切り替え
        changeScreen();
    }

    /// <summary>
    /// アイテム入手時の画面切り替えメソッド
    /// </summary>
    /// <param name="go"></param>
    protected virtual void getItem(GameObject go)
    {
        // ゲームオブジェクトからコンポーネントを取得
        ItemArea component = go.GetComponent<ItemArea>();

        // もし、アクティブ状態でアイテムが地図なら
        if (this.gameObject.activeInHierarchy &&
            component.Item == ItemTypes.Map)
        {
            // 画面切り替え
            changeScreen();
        }
    }

    /// <summary>
    /// 画面切り替えのメソッド
    /// </summary>
    private void changeScreen()
    {
        // どんぐりを食べたかを取得
        bool isUsedAcorn = PrineVan.Common.SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Acorn);
        // The default image covers two cases: the acorn is not used, or it is used and the map is
        // already taken. Only "used acorn and map not taken" gives mapImage, and only that case
        // shows mapButton. The acorn button shows exactly while the acorn is unused.
        Sprite newSprite = defaultImage;

        // もし、どんぐりを食べたなら
        if (isUsedAcorn == true)
        {
            // 地図を入手したかを取得
            bool isGetMap = PrineVan.Common.SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Map);

            // もし、地図を入手したなら
            if (isGetMap == true)
            {
                // デフォルトになる
                newSprite = defaultImage;
            }
            else
            {
                // 迷路になる
                newSprite = mapImage;
            }
        }

        // イメージコンポーネントを取得
        Image screenImage = this.GetComponent<Image>();

        // スプライト変更
        screenImage.sprite = newSprite;

        // 使用済みボタン表示
        usedAcornButton.SetActive(!isUsedAcorn);

        // 迷路ボタン表示
        mapButton.SetActive(newSprite == mapImage);
    }
}
