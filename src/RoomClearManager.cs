/*
 * Shows the final room in its not-cleared picture each time it is enabled, and plays the clear
 * sequence when the key is used. A Key use makes the clear button non-interactable, switches to
 * clearImage, waits 0.8 seconds, plays the correct sound, sets clearImage again and opens the
 * clear dialog. This component keeps no saved state of its own. On re-enable it always returns to
 * notClearImage with the button interactable.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// シーン差し替え＆ステージクリアイベントを管理するクラス
/// </summary>
[RequireComponent(typeof(Image))]
public class RoomClearManager : MonoBehaviour
{
    //--------------------
    // フィールド
    //--------------------

    // クリア時画像
    [SerializeField]
    private Sprite clearImage;

    // クリア前画像
    [SerializeField]
    private Sprite notClearImage;

    // クリア時に表示するダイアログ
    [SerializeField]
    private GameObject clearDialog;

    // ゲームクリアボタン
    [SerializeField]
    private Button usedKeyButton;

    /// <summary>
    /// Filled in Start by looking up the scene object by name rather than through the singleton
    /// accessor.
    /// </summary>
    private EventManager eventManager;

    //--------------------
    // メソッド
    //--------------------

    /// <summary>
    /// 起動時に呼ばれるメソッド
    /// </summary>
    private void Awake()
    {
        eventManager = null;
    }

    /// <summary>
    /// 起動時に呼ばれるメソッド
    /// </summary>
    private void Start()
    {
        // GameObject.Find returns only an active object with exactly this name. A GameObject named
        // EventManager must therefore be active when Start runs, or the GetComponent call has
        // nothing to run on.
        eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
        eventManager.AddListener((int)GameEventType.UsedItemArea, this.UsedItem);
    }

    /// <summary>
    /// 有効になった時に呼ばれるメソッド
    /// </summary>
    private void OnEnable()
    {
        // ゲームクリアボタンを操作可能にする
        usedKeyButton.interactable = true;

        // 画面切り替え
        changeScreen(false);
    }

    /// <summary>
    /// アイテムが使用された時のイベント
    /// </summary>
    /// <param name="go">イベントを起こしたGameObject</param>
    private void UsedItem(GameObject go)
    {
        // ゲームオブジェクトからコンポーネントを取得
        ItemUsedArea component = go.GetComponent<ItemUsedArea>();

        // もし、アイテムがキーなら
        if (component.Item == ItemTypes.Key)
        {
            // ゲームクリアボタンを操作不可にする
            usedKeyButton.interactable = false;

            // アニメ処理を開始する
            StartCoroutine(AnimeHandle());
        }
    }

    /// <summary>
    /// 鍵使用時のアニメコルーチン
    /// </summary>
    /// <returns></returns>
    private IEnumerator AnimeHandle()
    {
        // Imageコンポーネントを取得
        Image screenImage = this.GetComponent<Image>();

        // スプライト変更
        screenImage.sprite = clearImage;

        // 少し待つ
        yield return new WaitForSeconds(0.8f);

        // クリア音鳴らす
        SoundEffectManager.Instance.Play(SoundEffectTypes.Correct);

        // 画面切り替え
        changeScreen(true);

        // クリア時に表示するダイアログ表示
        clearDialog.SetActive(true);
    }

    /// <summary>
    /// 画面切り替えメソッド
    /// </summary>
    private void changeScreen(bool isClear)
    {
        // Imageコンポーネントを取得
        Image image = this.GetComponent<Image>();

        // スプライト変更
        image.sprite = ((isClear) ? clearImage : notClearImage);
    }
}
