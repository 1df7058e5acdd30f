/*
 * Runs the seesaw view, where the doll can be put on either side and taken back. The
 * SetDollOnSeesaw flag holds Left, Right or None. Placing the doll saves the side it was put on,
 * and taking it saves None. Changes on the left side play the animeImages box animation: placing
 * runs it forward after leftImage, taking runs it backward after defaultImage. Changes on the
 * right side redraw at once. Start, OnEnable and the handlers are virtual so a subclass can
 * replace them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋2（不思議な広場）、シーソー前
/// </summary>
public class Room02_02_Manager : MonoBehaviour {
    // 画像
    [SerializeField] private Sprite defaultImage = null;
    [SerializeField] private Sprite rightImage = null;
    [SerializeField] private Sprite leftImage = null;
    [SerializeField] private Sprite[] animeImages = null;

    // ボタン
    [SerializeField] private GameObject leftGetButton = null;
    [SerializeField] private GameObject leftUseButton = null;
    [SerializeField] private GameObject rightGetButton = null;
    [SerializeField] private GameObject rightUseButton = null;
    [SerializeField] private GameObject zoomButton = null;

    // Use this for initialization
    protected virtual void Start () {
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.GetItemArea, getItem);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.UsedItemArea, usedItem);
    }

    /// <summary>
    /// 画面の表示
    /// </summary>
    protected virtual void OnEnable () {
        changeScreen();
    }

    /// <summary>
    /// アイテム取得
    /// </summary>
    protected virtual void getItem(GameObject go) {
        ItemArea itemGet = go.GetComponent<ItemArea>();
        if(gameObject.activeInHierarchy) {
            if(itemGet.Item == ItemTypes.Doll) {
                // The flag is cleared before drawing, so the changeScreen at the end of either
                // path shows defaultImage.
                SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.SetDollOnSeesaw, LogicStatus.None);  
                // Only the pickup area named DollLeft starts the animated path; every other pickup
                // area redraws at once.
                if("DollLeft" == go.name) {
                    StartCoroutine(animeBox(true));
                } else {
                    changeScreen();
                }
            }
        }
    }

    /// <summary>
    /// アイテム使用
    /// </summary>
    protected virtual void usedItem(GameObject go) {
        ItemUsedArea itemUsed = go.GetComponent<ItemUsedArea>();
        if(gameObject.activeInHierarchy) {
            if(itemUsed.Item == ItemTypes.Doll) {
                LogicStatus usedStatus = LogicStatus.None;
                // A use area whose name matches neither side saves None, which changeScreen treats
                // as an empty seesaw.
                if("UsedDollLeft" == go.name) {
                    usedStatus = LogicStatus.Left;
                } else if("UsedDollRight" == go.name) {
                    usedStatus = LogicStatus.Right;
                }
                SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.SetDollOnSeesaw, usedStatus);  
                // Only the left placement animates; the right side, and any unmatched name,
                // redraws straight away.
                if("UsedDollLeft" == go.name) {
                    StartCoroutine(animeBox(false));                
                } else {
                    changeScreen();
                }
            }
        }
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    private IEnumerator animeBox(bool up) {
        // Both left buttons stay hidden for the whole animation; changeScreen brings back the ones
        // that fit the new state.
        this.leftUseButton.SetActive(false);
        this.leftGetButton.SetActive(false);
        Image screenImage = GetComponent<Image>();
        if(up) {
            screenImage.sprite = this.defaultImage;

            yield return new WaitForSeconds(0.5f);

            // Taking from the left runs the frames backward: with three frames it shows
            // defaultImage, then frames 2, 1 and 0 for 0.5 s each, about 2 s before the redraw.
            for(int i = animeImages.Length -1; i >= 0; i--) {
                screenImage.sprite = animeImages[i];
                yield return new WaitForSeconds(0.5f);
            }
        } else {
            screenImage.sprite = this.leftImage;

            yield return new WaitForSeconds(0.5f);

            // Placing on the left runs the same frames forward, starting after a 0.5 s leftImage
            // frame.
            foreach(Sprite s in animeImages) {
                screenImage.sprite = s;
                yield return new WaitForSeconds(0.5f);
            }
        }

        changeScreen();
    }

    /// <summary>
    /// 状態に応じて表示
    /// </summary>
    protected virtual void changeScreen() {
        LogicStatus dollStatus = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(LogicFlags.SetDollOnSeesaw);  

        Sprite nextImage = this.defaultImage;
        // Any status other than Left or Right, including None, keeps defaultImage.
        switch(dollStatus) {
            case LogicStatus.Left:
                nextImage = this.leftImage;
                break;
            case LogicStatus.Right:
                nextImage = this.rightImage;
                break;
        }

        // 更新
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = nextImage;

        // ボタン
        this.leftUseButton.SetActive(nextImage == this.defaultImage);
        this.rightUseButton.SetActive(nextImage == this.defaultImage);
        this.leftGetButton.SetActive(nextImage == this.leftImage);
        this.rightGetButton.SetActive(nextImage == this.rightImage);
        this.zoomButton.SetActive(nextImage == this.rightImage);
    }
}
