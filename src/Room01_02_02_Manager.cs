/*
 * Runs the apple-order puzzle on the window screen. Each PushApple event toggles its flag in
 * DataManager. index counts presses made in the order 2, 4, 1, 3. When all four flags are clear,
 * CorrectWarm is saved if index reached 4; otherwise, index and all four flags are reset. OnEnable
 * clears the same state, so progress is lost on leaving the screen. changeScreen draws from the
 * saved flags after every change.
 */
using UnityEngine;
using PrineVan.Common;

public class Room01_02_02_Manager : MonoBehaviour {
    [SerializeField]
    private GameObject imgNoApple;
    /// <summary>
    /// Entries 0 to 3 match PushApple1 to PushApple4; the code reads them by index, so the array
    /// needs at least four entries.
    /// </summary>
    [SerializeField]
    private GameObject[] imgButtons;
    /// <summary>
    /// Shown only while the apple has been used and the puzzle is unsolved.
    /// </summary>
    [SerializeField]
    private GameObject[] appleButtons;
    [SerializeField]
    private GameObject imgBox;
    [SerializeField]
    private GameObject usedAppleButton;
    [SerializeField]
    private GameObject zoomButton;

    /// <summary>
    /// Number of correct-order presses so far, from 0 to 4. Toggling a flag off doesn't lower it.
    /// </summary>
    private int index;

    // Use this for initialization
    void Start () {
        // Redundant on first load, since OnEnable runs before Start and already reset it.
        index = 0;
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.UsedItemArea, usedItem);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.PushApple1, pushApple1);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.PushApple2, pushApple2);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.PushApple3, pushApple3);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.PushApple4, pushApple4);
    }

    /// <summary>
    /// Resets the order count and all four press flags on each visit, so a half-entered sequence
    /// never carries over.
    /// </summary>
    void OnEnable() {
        index = 0;
        SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.PushApple1, LogicStatus.None);
        SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.PushApple2, LogicStatus.None);
        SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.PushApple3, LogicStatus.None);
        SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.PushApple4, LogicStatus.None);
        changeScreen();
    }

    /// <summary>
    /// Reacts only while this screen is active and only to the apple, which unlocks the apple
    /// buttons.
    /// </summary>
    private void usedItem(GameObject go) {
        ItemUsedArea iua = go.GetComponent<ItemUsedArea>();
        if(gameObject.activeInHierarchy && (iua.Item == ItemTypes.Apple)) {
            changeScreen();
        }
    }

    /// <summary>
    /// Toggles the flag: None becomes Clear, and any other status becomes None, so pressing the
    /// same apple twice un-presses it.
    /// </summary>
    private void pushApple(LogicFlags flag) {
        LogicStatus status = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(flag);
        status = (status == LogicStatus.None) ? LogicStatus.Clear : LogicStatus.None;
        SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(flag, status);

        bool pushedApple1 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.PushApple1);
        bool pushedApple2 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.PushApple2);
        bool pushedApple3 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.PushApple3);
        bool pushedApple4 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.PushApple4);
        // Checked only when all four are pressed. For presses 2, 4, 1, 3, index goes 1, 2, 3, 4,
        // which solves the puzzle. For presses 1, 2, 3, 4, only 2 and 4 advance it, so index ends
        // at 2 and everything resets.
        if(pushedApple1 && pushedApple2 && pushedApple3 && pushedApple4) {
            if(index >= 4) {
                SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.CorrectWarm, LogicStatus.Clear);
            } else {
                index = 0;
                SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.PushApple1, LogicStatus.None);
                SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.PushApple2, LogicStatus.None);
                SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.PushApple3, LogicStatus.None);
                SingletonMonoBehaviour<DataManager>.Instance.SaveFlagStatus(LogicFlags.PushApple4, LogicStatus.None);
            }
        }

        changeScreen();
    }

    /// <summary>
    /// Apple 1 counts only as the third correct press, at index 2.
    /// </summary>
    private void pushApple1(GameObject go) {
        if(index == 2) {
            index++;
        }
        pushApple(LogicFlags.PushApple1);
    }

    /// <summary>
    /// Apple 2 must come first, at index 0.
    /// </summary>
    private void pushApple2(GameObject go) {
        if(index == 0) {
            index++;
        }
        pushApple(LogicFlags.PushApple2);
    }
    
    /// <summary>
    /// Apple 3 must come last, at index 3.
    /// </summary>
    private void pushApple3(GameObject go) {
        if(index == 3) {
            index++;
        }
        pushApple(LogicFlags.PushApple3);
    }

    /// <summary>
    /// Apple 4 must come second, at index 1.
    /// </summary>
    private void pushApple4(GameObject go) {
        if(index == 1) {
            index++;
        }
        pushApple(LogicFlags.PushApple4);
    }

    private void changeScreen() {
        bool usedApple = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Apple);
        usedAppleButton.SetActive(!usedApple);
        imgNoApple.SetActive(!usedApple);
        bool correctWarm = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectWarm);
        // The box and its zoom button appear only after the sequence is solved.
        imgBox.SetActive(correctWarm);
        zoomButton.SetActive(correctWarm);

        // All markers are shown by default; they reflect the press flags only while the puzzle is
        // running.
        foreach(GameObject go in imgButtons) {
            go.SetActive(true);
        }

        foreach(GameObject go in appleButtons) {
            go.SetActive(usedApple && !correctWarm);
        }

        if(usedApple && !correctWarm) {
            imgButtons[0].SetActive(SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.PushApple1));
            imgButtons[1].SetActive(SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.PushApple2));
            imgButtons[2].SetActive(SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.PushApple3));
            imgButtons[3].SetActive(SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.PushApple4));
        }
    }
}
