/*
 * Shows two puzzle states on the square overview. The first is the bookshelf panel: the grape,
 * marron or pumpkin overlay, with grape split by whether the doll has been taken. The second is
 * which side of the seesaw holds the doll. Each group of overlays is hidden before its flag is
 * read, so at most one overlay from each group is visible after every enable.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋2（不思議な広場）
/// </summary>
public class Room02_Manager : MonoBehaviour {
    // 画像
    [SerializeField] private GameObject grapeOnImage = null;
    [SerializeField] private GameObject grapeOffImage = null;
    [SerializeField] private GameObject marronImage = null;
    [SerializeField] private GameObject pumpkinImage = null;

    [SerializeField] private GameObject rightImage = null;
    [SerializeField] private GameObject leftImage = null;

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
        this.grapeOnImage.SetActive(false);
        this.grapeOffImage.SetActive(false);
        this.marronImage.SetActive(false);
        this.pumpkinImage.SetActive(false);

        // 模型
        LogicStatus flagStatus = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(LogicFlags.SetPanelOnBookShelf);

        // チェック
        switch(flagStatus) {
            case LogicStatus.Grape:
                {
                    // The doll is queried only for Grape; the braces limit gotDoll to this case.
                    bool gotDoll = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Doll);  
                    if(gotDoll) {
                        this.grapeOffImage.SetActive(true);
                    }
                    else {
                        this.grapeOnImage.SetActive(true);
                    }
                }
                break;
            case LogicStatus.OriginalStatus:
                this.marronImage.SetActive(true);
                break;
            case LogicStatus.Pumpkin:
                this.pumpkinImage.SetActive(true);
                break;
        }

        // Seesaw overlays are reset separately so that the two groups do not affect each other.
        this.leftImage.SetActive(false);
        this.rightImage.SetActive(false);

        // チェック
        LogicStatus dollStatus = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(LogicFlags.SetDollOnSeesaw);
        // None or any other status leaves both seesaw overlays hidden.
        switch(dollStatus) {
            case LogicStatus.Left:
                this.leftImage.SetActive(true);
                break;
            case LogicStatus.Right:
                this.rightImage.SetActive(true);
                break;
        }
    }
}
