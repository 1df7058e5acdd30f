/*
 * Runs the squirrel statue view through three states. The first is a bolted cover until
 * DriverMinus is used. The second shows the key (itemOnImage) until BoxKey is taken, and the third
 * is itemOffImage. Start subscribes to use and pick-up events: using the driver plays a
 * half-second boltOffImage frame before redrawing, and taking the key redraws at once. The final
 * sprite is always chosen by changeScreen from the driver and key state held in DataManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋2（不思議な広場）、りす像前
/// </summary>
public class Room02_02_01_Manager : MonoBehaviour {
    // 画像
    [SerializeField] protected Sprite boltOnImage = null;
    [SerializeField] protected Sprite boltOffImage = null;
    [SerializeField] protected Sprite itemOnImage = null;
    [SerializeField] protected Sprite itemOffImage = null;

    // ボタン
    [SerializeField] protected GameObject usedDriverButton = null;
    [SerializeField] protected GameObject getKeyButton = null;

    // Use this for initialization
    void Start () {
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.GetItemArea, getItem);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.UsedItemArea, usedItem);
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
            // Only the minus driver starts the cover animation; other items used here are ignored.
            if(itemUsed.Item == ItemTypes.DriverMinus) {
                StartCoroutine(animeOpenCover());
            }
        }
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    private IEnumerator animeOpenCover() {
        // The driver button is hidden at once so it does not stay on screen over the boltOffImage
        // frame during the wait.
        this.usedDriverButton.SetActive(false);
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = this.boltOffImage;
        
        yield return new WaitForSeconds(0.5f);
        
        // The sprite after the animation comes from saved state, so it is boltOnImage again if the
        // driver is not recorded as used.
        changeScreen();
    }

    /// <summary>
    /// アイテム取得
    /// </summary>
    private void getItem(GameObject go) {
        ItemArea itemGet = go.GetComponent<ItemArea>();
        if(gameObject.activeInHierarchy) {
            if(itemGet.Item == ItemTypes.BoxKey) {
                changeScreen();
            }
        }
    }

    /// <summary>
    /// 状態に応じて表示
    /// </summary>
    private void changeScreen() {
        bool usedItem = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.DriverMinus);
        Sprite nextImage = this.boltOnImage;
        // The key state is read only after the driver is used; before that, the key sprites cannot
        // appear.
        if(usedItem) {
            bool gotItem = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.BoxKey);  
            nextImage = gotItem ? itemOffImage : itemOnImage;
        }

        // 更新
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = nextImage;

        // ボタン
        this.usedDriverButton.SetActive(nextImage == this.boltOnImage);
        this.getKeyButton.SetActive(nextImage == this.itemOnImage);
    }
}
