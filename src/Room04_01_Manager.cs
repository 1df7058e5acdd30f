/*
 * Shows the shelf wall, where tapping the books shows the books image and the zoom button and
 * hides the tap button. removeBook is kept only in this component and is reset in Start and on
 * every enable, so the books are back in place on each visit.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋4（暗已路）
/// </summary>
public class Room04_01_Manager : MonoBehaviour {
    // 本画像
    [SerializeField] private GameObject imgBooks = null;
    
    // ボタン
    [SerializeField] private GameObject zoomButton = null;
    [SerializeField] private GameObject tapBookButton = null;

    bool removeBook;

    // Use this for initialization
    void Start () {
        this.removeBook = false;
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.TapBooks, tapBooks);
    }

    /// <summary>
    /// 画面の表示
    /// </summary>
    void OnEnable () {
        this.removeBook = false;
        changeScreen();
    }

    /// <summary>
    /// 本をタップ
    /// </summary>
    private void tapBooks(GameObject go) {
        // TapBooks events received while this view is not in the hierarchy are ignored.
        if(gameObject.activeInHierarchy) {
            this.removeBook = true;
            changeScreen();
        }
    }

    /// <summary>
    /// 状態に応じて表示
    /// </summary>
    private void changeScreen() {
        // A single flag drives all three objects: after a tap, books and zoom are shown and the
        // tap button is hidden.
        this.imgBooks.SetActive(this.removeBook);
        this.zoomButton.SetActive(this.removeBook);
        this.tapBookButton.SetActive(!this.removeBook);
    }
}
