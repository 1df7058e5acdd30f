/*
 * Shows the central room. Before MiddleKey is used only the zoom button is offered, and afterwards
 * only the out button. An OpenMiddleDoor event raised elsewhere shows openImage and hides the out
 * button. After 0.5 s it raises ReversalClick with this object as the sender.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// 部屋3（終焉の回廊）、中央の部屋
/// </summary>
public class Room03_02_Manager : MonoBehaviour {
    // 画像
    [SerializeField] private Sprite defaultImage = null;
    [SerializeField] private Sprite openImage = null;

    // ボタン
    [SerializeField]  protected GameObject zoomButton = null;
    [SerializeField]  protected GameObject outButton = null;

    // Use this for initialization
    protected virtual void Start () {
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.OpenMiddleDoor, openMiddleDoor);
    }

    /// <summary>
    /// 画面の表示
    /// </summary>
    protected virtual void OnEnable () {
        changeScreen();
    }

    /// <summary>
    /// 中央の扉を開く
    /// </summary>
    private void openMiddleDoor(GameObject go) {
        // The event carries no data used here; only whether this view is in the hierarchy decides
        // if the door opens.
        if(gameObject.activeInHierarchy) {
            StartCoroutine(animeOpenDoor());
        }
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    private IEnumerator animeOpenDoor() {
        // The out button is hidden so it is not shown over the opening door.
        this.outButton.SetActive(false);
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = this.openImage;
        
        yield return new WaitForSeconds(0.5f);
        
        SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)GameEventType.ReversalClick, gameObject);
    }

    /// <summary>
    /// 状態に応じて表示
    /// </summary>
    protected virtual void changeScreen() {
        // 更新
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = defaultImage;

        // ボタン
        bool usedItem = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.MiddleKey);
        // The buttons are each other's opposite: if UsedItem returns true, zoom is hidden and out
        // is shown, and if it returns false, the reverse.
        this.zoomButton.SetActive(!usedItem);
        this.outButton.SetActive(usedItem);
    }
}
