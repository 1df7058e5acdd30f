/*
 * Shows one item up close and switches it between views as it is tapped. The caller sets ItemType,
 * and OnEnable draws it. Each event handler then moves itemType to a new state and calls
 * changeScreen. changeScreen takes the sprite from ItemManager and shows only the buttons valid
 * for that state. For the match and acorn-open events, a coroutine first plays sprite frames at
 * 0.5 s each and redraws at the end. None of the handlers checks whether the dialog is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

public class ItemDialog : MonoBehaviour {
    [SerializeField]
    private Image itemImage;
    [SerializeField]
    private GameObject driverPlusButton;
    [SerializeField]
    private GameObject driverMinusButton;
    [SerializeField]
    private GameObject ladderButton;
    [SerializeField]
    private GameObject tresureBoxButton;
    [SerializeField]
    private GameObject matchButton;
    [SerializeField]
    private GameObject usedBoxKeyButton;
    [SerializeField]
    private GameObject getSpringButton;
    [SerializeField]
    private GameObject acornButton;
    [SerializeField]
    private GameObject openAcornButton;

    /// <summary>
    /// Played in array order, 0.5 s per frame; three frames take about 1.5 s before the final
    /// redraw.
    /// </summary>
    [SerializeField]
    private Sprite[] matchAnimeImages;
    /// <summary>
    /// Frames for the acorn-opening animation, with the same 0.5 s timing.
    /// </summary>
    [SerializeField]
    private Sprite[] acornAnimeImages;
    
    /// <summary>
    /// Current item state that changeScreen draws from.
    /// </summary>
    private ItemTypes itemType;
    /// <summary>
    /// Plain setter with no redraw; the view only updates on the next enable or handled event.
    /// </summary>
    public ItemTypes ItemType {
        get { return itemType; } set { itemType = value; }
    }

    // Use this for initialization
    void Start () {
        // Registered once in Start; the first draw comes from OnEnable, which runs before Start.
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.TapItemDriverPlus, tapItemDriverPlus);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.TapItemDriverMinus, tapItemDriverMinus);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.LadderOpen, openLadder);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.UpBox, upBox);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.MatchFire, fireMatch);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.OpenBoxAnimation, openedBox);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.TapSpring, tapSpring);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.TapAcorn, tapAcorn);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.NoOpenAcornAnimation, backAcorn);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.OpenAcornAnimation, openedAcorn);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.TapOpenAcorn, tapOpendAcorn);
    }
    
    /// <summary>
    /// Redraws for whatever ItemType was set before enabling.
    /// </summary>
    void OnEnable() {
        changeScreen();
    }

    /// <summary>
    /// Toggles the plus driver between its two views.
    /// </summary>
    private void tapItemDriverPlus(GameObject go) {
        // Any state other than DriverPlus, including DriverPlusUp, maps to DriverPlus.
        itemType = (itemType == ItemTypes.DriverPlus) ?
            ItemTypes.DriverPlusUp : ItemTypes.DriverPlus;
        changeScreen();
    }

    /// <summary>
    /// Same toggle for the minus driver: DriverMinus goes to DriverMinusUp, and anything else goes
    /// to DriverMinus.
    /// </summary>
    private void tapItemDriverMinus(GameObject go) {
        itemType = (itemType == ItemTypes.DriverMinus) ?
            ItemTypes.DriverMinusUp : ItemTypes.DriverMinus;
        changeScreen();
    }

    /// <summary>
    /// ladderButton is tied only to Ladder, so the redraw hides it in the opened state.
    /// </summary>
    private void openLadder(GameObject go) {
        itemType = ItemTypes.LadderOpen;
        changeScreen();
    }

    private void upBox(GameObject go) {
        itemType = ItemTypes.BoxUp;
        changeScreen();
    }

    /// <summary>
    /// The state is set before the animation, so the final changeScreen draws MatchOnFire. The
    /// overload without parameters is the coroutine.
    /// </summary>
    private void fireMatch(GameObject go) {
        itemType = ItemTypes.MatchOnFire;
        StartCoroutine(fireMatch());
    }

    private IEnumerator fireMatch() {
        // Hidden up front so it can't be tapped again mid-animation; the final redraw keeps it
        // hidden because it is shown only for Match.
        matchButton.SetActive(false);
        foreach(Sprite s in matchAnimeImages) {
            itemImage.sprite = s;
            yield return new WaitForSeconds(0.5f);
        }
        // The sound plays after the last frame, just before the lit-match image replaces it.
        SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Match);
        changeScreen();
    }

    private void openedBox(GameObject go) {
        itemType = ItemTypes.OpenBox;
        changeScreen();
    }

    private void tapSpring(GameObject go) {
        itemType = ItemTypes.Spring;
        changeScreen();
    }

    /// <summary>
    /// A second tap on the back of the acorn is passed on as CheckAcorn instead of changing
    /// state.
    /// </summary>
    private void tapAcorn(GameObject go) {
        // acornButton stays visible in both Doll and AcornBack, so the first tap from Doll moves
        // to AcornBack and a second tap is forwarded with the same sender.
        if(itemType == ItemTypes.AcornBack) {
            SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)GameEventType.CheckAcorn, go);
        } else {
            itemType = ItemTypes.AcornBack;
            changeScreen();
        }
    }

    private void tapOpendAcorn(GameObject go) {
        itemType = ItemTypes.Key;
        changeScreen();
    }

    /// <summary>
    /// Returns to the Doll state, which shows acornButton again so the sequence can restart.
    /// </summary>
    private void backAcorn(GameObject go) {
        itemType = ItemTypes.Doll;
        changeScreen();
    }

    /// <summary>
    /// The sequence runs through OpenAcorn, then openAcornButton, then TapOpenAcorn, which leads to
    /// the Key state.
    /// </summary>
    private void openedAcorn(GameObject go) {
        itemType = ItemTypes.OpenAcorn;
        StartCoroutine(openAcorn());
    }

    private IEnumerator openAcorn() {
        acornButton.SetActive(false);
        foreach(Sprite s in acornAnimeImages) {
            itemImage.sprite = s;
            yield return new WaitForSeconds(0.5f);
        }
        changeScreen();
    }

    /// <summary>
    /// The sprite is kept as-is for None, which has no picture. Each button is shown
    /// only for the states listed, so a new item state needs its own line here.
    /// </summary>
    private void changeScreen() {
        // アイテムの画像切替
        if(itemType != ItemTypes.None) {
            // The image is fetched per state, so each of the views above needs its own entry in
            // ItemManager.
            itemImage.sprite = SingletonMonoBehaviour<ItemManager>.Instance.GetItemImage(itemType);
        }

        driverPlusButton.SetActive((itemType == ItemTypes.DriverPlus) || (itemType == ItemTypes.DriverPlusUp));
        driverMinusButton.SetActive((itemType == ItemTypes.DriverMinus) || (itemType == ItemTypes.DriverMinusUp));
        ladderButton.SetActive(itemType == ItemTypes.Ladder);
        tresureBoxButton.SetActive(itemType == ItemTypes.Box);
        matchButton.SetActive(itemType == ItemTypes.Match);
        usedBoxKeyButton.SetActive(itemType == ItemTypes.BoxUp);
        getSpringButton.SetActive(itemType == ItemTypes.OpenBox);
        acornButton.SetActive(itemType == ItemTypes.Doll || itemType == ItemTypes.AcornBack);
        openAcornButton.SetActive(itemType == ItemTypes.OpenAcorn);
    }
}
