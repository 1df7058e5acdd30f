/*
 * Shows a hint for the player's earliest unfinished puzzle step, or an error message. Start
 * registers showHint and showError with the event manager, and OnEnable puts the confirm panel
 * back each time the dialog opens. On AddReward, showHintMessage reads saved progress from
 * DataManager: clear flags, items got, items used and one flag status. It writes the text for the
 * first check that fails. The wording is Japanese when the system language is Japanese and English
 * for any other language.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Hint screen with two states: a confirm panel shown first, then the hint text once an AddReward or
/// FailReward event arrives.
/// </summary>
public class HintDialog : MonoBehaviour {
    /// <summary>
    /// Visible on every enable; hidden once either reward event is handled.
    /// </summary>
    [SerializeField]
    private GameObject confirmHintUI;
    /// <summary>
    /// Shown in place of confirmHintUI by both handlers, after hintText has been written.
    /// </summary>
    [SerializeField]
    private GameObject hintUI;
    [SerializeField]
    private Text hintText;

    // Use this for initialization
    void Start () {
        // Listeners are added once in Start and never removed here, and neither handler checks
        // whether the dialog is active.
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.AddReward, showHint);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.FailReward, showError);
    }

    /// <summary>
    /// Unity runs OnEnable before Start on the first enable, so the panels are reset before the
    /// listeners exist; later enables clear any hint left from the previous visit.
    /// </summary>
    void OnEnable() {
        confirmHintUI.SetActive(true);
        hintUI.SetActive(false);
    }

    /// <summary>
    /// The hint is computed when the reward arrives, so it reflects progress at that moment; the
    /// text is set before the panel switch so the old text is never shown.
    /// </summary>
    private void showHint(GameObject go) {
        showHintMessage();
        confirmHintUI.SetActive(false);
        hintUI.SetActive(true);
    }

    /// <summary>
    /// Uses the same panel switch as showHint, but with a fixed failure message and no progress
    /// lookup.
    /// </summary>
    private void showError(GameObject go) {
        hintText.text = Application.systemLanguage == SystemLanguage.Japanese ?
            "広告の取得に失敗しました。" : "Failed to show help.";
        confirmHintUI.SetActive(false);
        hintUI.SetActive(true);
    }

    /// <summary>
    /// The checks run in puzzle order and each one returns after writing the text, so only the
    /// earliest unmet step is hinted. For example, with CorrectMushroomColor clear and PanelGrape
    /// got but PanelPumpkin not got, the table hint is shown. Moving a check changes which hint
    /// wins.
    /// </summary>
    private void showHintMessage() {
        // Read once and shared by every branch below.
        bool isJapanese = Application.systemLanguage == SystemLanguage.Japanese;
        if(!SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectMushroomColor)) {
            hintText.text = isJapanese ?
                "部屋にあるきのこをよく見て、入力する場所を探してみよう" :
                "Examine the mushrooms in the room.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.PanelGrape)) {
            hintText.text = isJapanese ? "本棚をよく調べてみよう" : "Examine the book shelf.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.PanelPumpkin)) {
            hintText.text = isJapanese ? "テーブルの上をよく調べてみよう" : "Examine on the table.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.OpenBookShelf)) {
            hintText.text = isJapanese ? "ドライバーを使う場所を探してみよう" : "Find the place you use the driver.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Doll)) {
            hintText.text = isJapanese ? "ぶどうのパネルをはめる場所を探してみよう" :
                "Find the place you use the panel on which a grape is painted.";
            return;
        }
        // While the pumpkin box isn't solved, the hint depends on whether PanelPumpkin has been
        // used yet. If it hasn't, the player is sent to place it. If it has, the player is sent to
        // the input behind the grape picture.
        if(!SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectPumpkinBox)) {
            if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.PanelPumpkin)) {
                hintText.text = isJapanese ?
                    "かぼちゃのパネルをはめる場所を探してみよう" :
                    "Find the place you use the panel on which a pumpkin is painted.";
                return;
            }
            hintText.text = isJapanese ? "ぶどうの絵の後ろをよく見て、入力する場所を探してみよう" :
                "Examine behind the picture on which a grape is painted.";
            return;
        }
        // Same two-step pattern as the pumpkin box, keyed on whether PanelMarron has been used.
        if(!SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectBookHeight)) {
            if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.PanelMarron)) {
                hintText.text = isJapanese ? "栗のパネルをはめる場所を探してみよう" :
                    "Find the place you use the panel on which a marron is painted.";
                return;
            }
            hintText.text = isJapanese ? "本棚にある本をよく見て、入力する場所を探してみよう" :
                "Examine the books on the book shelf.";
            return;
        }

        // The panel-order step has three sub-hints in sequence: the seesaw, then the rope, then
        // the panel colours.
        if(!SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectPanelOrder)) {
            // Only an exact Left status passes; None or any other status keeps the seesaw hint.
            if(SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(LogicFlags.SetDollOnSeesaw) != LogicStatus.Left) {
                hintText.text = isJapanese ? "シーソーの下にあるボタンを押す方法を考えよう。" :
                    "Think about how to press the button under the seesaw.";
                return;
            }
            if(!SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CutRopeInHouseBox)) {
                hintText.text = isJapanese ? "ナイフを使う場所を探してみよう" : "Find the place you use the knife.";
                return;
            }
            hintText.text = isJapanese ? "絵の後ろの色とパネルをよく見て、パネルをはめる位置を考えよう" :
                "Examine the color behind the pictures and the panel.";
            return;
        }

        // From here on, most steps are an item got/used pair. A got check for an item comes before
        // its used check, so a missing item is hinted before where to use it.
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.MiddleKey)) {
            hintText.text = isJapanese ? "鍵を使う場所を探してみよう" : "Find the place you use the key.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Rake)) {
            hintText.text = isJapanese ? "庭にある用具入れを調べてみよう" : "Examine the locker in the garden.";
            return;
        }
        // Rake is checked as used only after the got check above has passed.
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Rake)) {
            hintText.text = isJapanese ? "熊手を使う場所を探してみよう" : "Find the place you use the rake.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectBookAlphabet)) {
            hintText.text = isJapanese ? "用具入れの記号と本棚にある本をよく見て、入力する場所を探してみよう" : 
                "Examine the sign in the locker and the book on the bookshelf.";
            return;
        }
        // Several steps share the same driver or key wording; only their position in the chain
        // tells them apart.
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.DriverPlus)) {
            hintText.text = isJapanese ? "ドライバーを使う場所を探してみよう" : "Find the place you use the driver.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.WindowHandle)) {
            hintText.text = isJapanese ? "鍵を使う場所を探してみよう" : "Find the place you use the key.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Apple)) {
            hintText.text = isJapanese ? "りんごを置く場所を探してみよう" : "Find the place you put the apple.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectWarm)) {
            hintText.text = isJapanese ? "窓の外のりんごとミノムシをよく見て、ボタンを押す順番を考えよう" : 
                "Examine the bagworms in the garden and the apples outside the window.";
            return;
        }
        // The acorn is checked as got here, but its use is only checked much later, after the tree
        // and key steps.
        if(!SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Acorn)) {
            hintText.text = isJapanese ? "窓の付近を調べてみよう" : "Examine near the window.";
            return;
        }
        // MatchOnFire must be obtained, then Leaves used, then MatchOnFire used; this follows the
        // campfire order.
        if(!SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.MatchOnFire)) {
            hintText.text = isJapanese ? "マッチに火をつけてみよう" : "Put a fire on the match.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Leaves)) {
            hintText.text = isJapanese ? "落ち葉を使う場所を探してみよう" : "Find the place you use the leaves.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.MatchOnFire)) {
            hintText.text = isJapanese ? "火をつける場所を探してみよう" : "Find the place you put the fire.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectMarronInFire)) {
            hintText.text = isJapanese ? "キャンプファイヤーにある栗をよく見て、入力する場所を探してみよう" :
                "Examine the marron in the campfire.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Knife)) {
            hintText.text = isJapanese ? "ナイフを使う場所を探してみよう" : "Find the place you use the knife.";
            return;
        }
        // LadderOpen is the opened form of the ladder; getting it is checked before using it.
        if(!SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.LadderOpen)) {
            hintText.text = isJapanese ? "ハシゴをよく調べてみよう" : "Examine the ladder.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.LadderOpen)) {
            hintText.text = isJapanese ? "はしごを使う場所を探してみよう" : "Find the place you use the ladder.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.SquirrelKey)) {
            hintText.text = isJapanese ? "木の上をよく調べてみよう" : "Examine on the tree.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.SquirrelKey)) {
            hintText.text = isJapanese ? "鍵を使う場所を探してみよう" : "Find the place you use the key.";
            return;
        }
        // DriverMinus is checked as got here but as used only after the acorn and scoop steps.
        if(!SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.DriverMinus)) {
            hintText.text = isJapanese ? "木の上をよく調べてみよう" : "Examine on the tree.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Acorn)) {
            hintText.text = isJapanese ? "どんぐりを使う場所を探してみよう" : "Find the place you use the acorn.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Scoop)) {
            hintText.text = isJapanese ? "地図を見て、シャベルを使う場所を探してみよう" : 
                "Examine the map and find the place you use the shavel.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.DriverMinus)) {
            hintText.text = isJapanese ? "ドライバーを使う場所を探してみよう" : "Find the place you use the driver.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.BoxKey)) {
            hintText.text = isJapanese ? "小さな鍵を使う場所を探してみよう" : "Find the place you use the small key.";
            return;
        }
        if(!SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Spring)) {
            hintText.text = isJapanese ? "宝箱の中をよく調べてみよう" : "Examine in the treasure box.";
            return;
        }
        // Last check: if Spring has been used, the flow falls through to the final escape text.
        if(!SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Spring)) {
            hintText.text = isJapanese ? "持っている部品を使う場所を探してみよう" : "Find the place you use the parts.";
            return;
        }

        // すべてのフラグクリア
        hintText.text = isJapanese ? "鍵を使って部屋から脱出しよう" : "Escape from the room.";
    }
}
