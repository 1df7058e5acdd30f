/*
 * Shows the inner room door. Every enable resets the door to defaultImage with the key button
 * showing, because changeScreen reads no saved state. Using MiddleKey here hides the button, shows
 * openImage for 0.5 s, then raises ReversalClick with this object as the sender.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋3（終焉の回廊）、奥の部屋
/// </summary>
public class Room03_02_01_Manager : MonoBehaviour {
    // 画像
    [SerializeField] protected Sprite defaultImage = null;
    [SerializeField] protected Sprite openImage = null;

    // ボタン
    [SerializeField]  protected GameObject usedKeyButton = null;

    // Use this for initialization
    protected virtual void Start () {
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.UsedItemArea, usedItem);
    }

    /// <summary>
    /// 画面の表示
    /// </summary>
    private void OnEnable () {
        changeScreen();
    }

    /// <summary>
    /// アイテム使用
    /// </summary>
    protected virtual void usedItem(GameObject go) {
        ItemUsedArea itemUsed = go.GetComponent<ItemUsedArea>();
        if(gameObject.activeInHierarchy) {
            // Items other than MiddleKey are ignored, and so are events received while this view
            // is not in the hierarchy.
            if(itemUsed.Item == ItemTypes.MiddleKey) {
                StartCoroutine(animeOpenDoor());
            }
        }
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    private IEnumerator animeOpenDoor() {
        this.usedKeyButton.SetActive(false);
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = this.openImage;
        
        yield return new WaitForSeconds(0.5f);
        
        // The effect of ReversalClick is up to its listeners; this class raises it only after the
        // open frame has been on screen for half a second.
        SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)GameEventType.ReversalClick, gameObject);
    }

    /// <summary>
    /// 状態に応じて表示
    /// </summary>
    private void changeScreen() {
        // 更新
        Image screenImage = GetComponent<Image>();
        // Re-entering the view shows the closed door again even after the key was used.
        screenImage.sprite = defaultImage;

        // ボタン
        this.usedKeyButton.SetActive(true);
    }
}
