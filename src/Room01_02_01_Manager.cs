using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Window close-up that plays an unlock when the window handle is used. Start is virtual so
/// subclasses can add listeners.
/// </summary>
public class Room01_02_01_Manager : MonoBehaviour {
    [SerializeField]
    protected Sprite defaultImage;
    [SerializeField]
    protected Sprite unlockImage;

    [SerializeField]
    protected GameObject usedKeyButton;
    
    // Use this for initialization
    protected virtual void Start () {
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.UsedItemArea, usedItem);
    }

    void OnEnable() {
        changeScreen();
    }

    protected virtual void usedItem(GameObject go) {
        ItemUsedArea iua = go.GetComponent<ItemUsedArea>();
        // UsedItemArea goes to every listener, so only the active screen reacts, and only to the
        // window handle.
        if(gameObject.activeInHierarchy && (iua.Item == ItemTypes.WindowHandle)) {
            StartCoroutine(animeOpenDoor());
        }
    }

    /// <summary>
    /// The key button is hidden first so it can't fire twice; ReversalClick is sent after a 0.5 s
    /// pause on the unlocked image.
    /// </summary>
    private IEnumerator animeOpenDoor() {
        usedKeyButton.SetActive(false);
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = unlockImage;
        yield return new WaitForSeconds(0.5f);

        SingletonMonoBehaviour<EventManager>.Instance.SendEvent(
            (int)GameEventType.ReversalClick, gameObject);
    }

    /// <summary>
    /// Always resets to the locked view on enable, whatever the saved state.
    /// </summary>
    private void changeScreen() {
        Image screenImage = GetComponent<Image>();
        screenImage.sprite = defaultImage;
        usedKeyButton.SetActive(true);
    }
}
