/*
 * Shows the bookshelf panel state on the square overview by toggling overlay objects instead of
 * swapping a sprite. On each enable it hides all four overlays, then shows at most one of them
 * according to the bookshelf panel flag. When the flag is Grape, the doll pickup decides between
 * the two grape overlays.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋2（不思議な広場）
/// </summary>
public class Room02_01_Manager : MonoBehaviour {
    // 画像
    [SerializeField] private GameObject grapeOnImage = null;
    [SerializeField] private GameObject grapeOffImage = null;
    [SerializeField] private GameObject marronImage = null;
    [SerializeField] private GameObject pumpkinImage = null;

    // Use this for initialization
    void Start () {
    }

    /// <summary>
    /// 画面の表示
    /// </summary>
    void OnEnable () {
        changeScreen();
    }

    /// <summary>
    /// 状態に応じて表示
    /// </summary>
    private void changeScreen() {
        // Everything is hidden first so that an overlay from an earlier state does not stay
        // visible after the flag changes.
        this.grapeOnImage.SetActive(false);
        this.grapeOffImage.SetActive(false);
        this.marronImage.SetActive(false);
        this.pumpkinImage.SetActive(false);

        // 模型
        LogicStatus flagStatus = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(LogicFlags.SetPanelOnBookShelf);

        // 人形確認
        bool gotDoll = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Doll);  

        // チェック
        switch(flagStatus) {
            // After the doll is taken the grape-off overlay is used, otherwise grape-on. A status
            // with no case, such as None, leaves all four overlays hidden.
            case LogicStatus.Grape:
                if(gotDoll) {
                    this.grapeOffImage.SetActive(true);
                }
                else {
                    this.grapeOnImage.SetActive(true);
                }
                break;
            case LogicStatus.OriginalStatus:
                this.marronImage.SetActive(true);
                break;
            case LogicStatus.Pumpkin:
                this.pumpkinImage.SetActive(true);
                break;
        }
    }
}
