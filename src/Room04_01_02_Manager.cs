/*
 * Runs the hidden bookshelf. It stays a bolted cover until DriverPlus is used, which saves
 * OpenBookShelf as Clear and shows a half-second boltOffImage frame. After that, the view shows a
 * sprite for whichever panel the SetPanelOnBookShelf flag holds. A BookShelfSetPanel event carries
 * a PanelButton with a previous and a next status. The previous panel's frames play backward and
 * the next panel's frames play forward, 0.5 s each. changeScreen then draws the final state from
 * saved flags. getPanelImage is the one place that maps the panel flag to a still sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋4（暗已路）、隠し本棚
/// </summary>
public class Room04_01_02_Manager : MonoBehaviour {
    // 画像
    [SerializeField] private Sprite boltOnImage = null;
    [SerializeField] private Sprite boltOffImage = null;
    [SerializeField] private Sprite emptyImage = null;
    [SerializeField] private Sprite grapeImage = null;
    [SerializeField] private Sprite marronImage = null;
    [SerializeField] private Sprite pumpkinImage = null;
    [SerializeField] private Sprite[] grapeOnAnimeImages = null;
    [SerializeField] private Sprite[] grapeOffAnimeImages = null;
    [SerializeField] private Sprite[] marronAnimeImages = null;
    [SerializeField] private Sprite[] pumpkinAnimeImages = null;
    
    // ボタン
    [SerializeField]  private GameObject usedDriverButton = null;
    [SerializeField]  private GameObject panelButton = null;

    // Use this for initialization
    void Start () {
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.UsedItemArea, usedItem);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.BookShelfSetPanel, setPanelOnBookShelf);
    }

    /// <summary>
    /// 画面の表示
    /// </summary>
    void OnEnable () {
        changeScreen();
    }

    /// <summary>
    /// アイテム使用
    /// </summary>
    private void usedItem(GameObject go) {
        ItemUsedArea itemUsed = go.GetComponent<ItemUsedArea>();
        if(gameObject.activeInHierarchy) {
            if(itemUsed.Item == ItemTypes.DriverPlus) {
                // The flag is saved before the animation so that the changeScreen at its end,
                // which checks IsClearFlag, moves past the bolted state.
                SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.OpenBookShelf, LogicStatus.Clear);
                StartCoroutine(animeOpenCover());
            }
        }
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    private IEnumerator animeOpenCover() {
        this.usedDriverButton.SetActive(false);
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = this.boltOffImage;
        
        yield return new WaitForSeconds(0.5f);
        
        changeScreen();
    }

    /// <summary>
    /// パネルを置く
    /// </summary>
    private void setPanelOnBookShelf(GameObject go) {
        PanelButton panelButton = go.GetComponent<PanelButton>();

        // 前パネル
        Sprite[] prevImages = null;
        // A previous status with no case, such as None, leaves prevImages null, so no retract
        // animation plays.
        switch(panelButton.PrevStatus) {
            case LogicStatus.OriginalStatus:
                prevImages = marronAnimeImages;
                break;
            case LogicStatus.Grape:
                {
                    bool gotDoll = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Doll);  
                    // The grape frame set depends on whether the doll has been taken, which keeps
                    // it in line with the grape-on and grape-off stills.
                    prevImages = gotDoll ? grapeOffAnimeImages : grapeOnAnimeImages;
                }
                break;
            case LogicStatus.Pumpkin:
                prevImages = pumpkinAnimeImages;
                break;
        }

        // 次パネル
        Sprite[] nextImages = null;
        // The next set is chosen the same way; an unlisted status leaves it null and only the
        // retract plays.
        switch(panelButton.NextStatus) {
            case LogicStatus.OriginalStatus:
                nextImages = marronAnimeImages;
                break;
            case LogicStatus.Grape:
                {
                    bool gotDoll = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Doll);  
                    nextImages = gotDoll ? grapeOffAnimeImages : grapeOnAnimeImages;
                }
                break;
            case LogicStatus.Pumpkin:
                nextImages = pumpkinAnimeImages;
                break;
        }

        StartCoroutine(animeOpenPicture(prevImages, nextImages));
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    private IEnumerator animeOpenPicture(Sprite[] prevAnime, Sprite[] nextAnime) {
        // パネルを無しに変更
        panelButton.SetActive(false);
        Image screenImage = GetComponent<Image>();
        // This frame shows the still sprite for the panel status saved at this moment.
        screenImage.sprite = getPanelImage();

        // パネルを戻す
        yield return new WaitForSeconds(0.5f);

        // 前のパネルアニメを再生
        if(prevAnime != null) {
            // Retract plays backward: a four-frame previous set shows frames 3, 2, 1 and 0.
            for(int i = prevAnime.Length -1; i >= 0; i--) {
                screenImage.sprite = prevAnime[i];
                yield return new WaitForSeconds(0.5f);
            }
        }

        // 次のパネルアニメを再生
        if(nextAnime != null) {
            bool skip = false;
            // With three frames in each set, the sequence is previous 2, 1, 0 and then next 1, 2,
            // because next frame 0 is skipped. With the 0.5 s first frame that takes about 3 s.
            // Without a previous set, every next frame plays.
            foreach(Sprite s in nextAnime) {
                // 戻しアニメがあれば先頭必要なし
                if(prevAnime != null && !skip) {
                    skip = true;
                    continue;
                }
                screenImage.sprite = s;
                yield return new WaitForSeconds(0.5f);
            }
        }

        // The final sprite comes from saved flags, not from the last animation frame.
        changeScreen();
    }

    /// <summary>
    /// 状態に応じて表示
    /// </summary>
    private void changeScreen() {
        // 更新
        Sprite nextImage = this.boltOnImage;
        // Once OpenBookShelf is clear, the panel sprite replaces the bolt for good.
        bool usedKey = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.OpenBookShelf);
        if(usedKey) {
            nextImage = getPanelImage();
        }

        // 更新
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = nextImage;

        // ボタン
        this.usedDriverButton.SetActive(nextImage == this.boltOnImage);
        // panelButton shows in every state past the bolt, including the empty slot.
        this.panelButton.SetActive(nextImage != this.boltOnImage);
    }

    /// <summary>
    /// パネルの確認
    /// </summary>
    private Sprite getPanelImage() {
        // 確認
        Sprite picImage = null;
        LogicStatus panelStatus = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(LogicFlags.SetPanelOnBookShelf);
        switch(panelStatus) {
            case LogicStatus.Grape:
                picImage = grapeImage;
                break;
            case LogicStatus.OriginalStatus:
                picImage = marronImage;
                break;
            case LogicStatus.Pumpkin:
                picImage = pumpkinImage;
                break;
            // Each status maps to one of the four panel fields; None and other unlisted statuses
            // map to emptyImage.
            default:
                picImage = emptyImage;
                break;
        }

        return picImage;
    }
}
