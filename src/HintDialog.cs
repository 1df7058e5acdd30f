using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;

/// <summary>
/// Hint screen with two states: a confirm panel shown first, then the hint text once an AddReward or
/// FailReward event arrives.
/// </summary>
public class HintDialog : MonoBehaviour {
    [SerializeField]
    private GameObject confirmHintUI;
    [SerializeField]
    private GameObject hintUI;
    [SerializeField]
    private Text hintText;

    // Use this for initialization
    void Start () {
        // Listeners are added in Start and never removed, so this object is expected to live for
        // the whole scene.
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.AddReward, showHint);
        SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.FailReward, showError);
    }

    /// <summary>
    /// Every reopen starts back at the confirm panel, hiding any hint shown last time.
    /// </summary>
    void OnEnable() {
        confirmHintUI.SetActive(true);
        hintUI.SetActive(false);
    }

    /// <summary>
    /// The text is set before the panel is shown so the previous hint never flashes on screen.
    /// </summary>
    private void showHint(GameObject go) {
        showHintMessage();
        confirmHintUI.SetActive(false);
        hintUI.SetActive(true);
    }

    /// <summary>
    /// The Japanese text and the English text differ in meaning here; only the language is chosen
    /// by system setting.
    /// </summary>
    private void showError(GameObject go) {
        hintText.text = Application.systemLanguage == SystemLanguage.Japanese ?
            "広告の取得に失敗しました。" : "Failed to show help.";
        confirmHintUI.SetActive(false);
        hintUI.SetActive(true);
    }

    /// <summary>
    /// Walks the puzzle steps in play order and shows the hint for the first unfinished one, then
    /// returns. Reordering these checks changes which hint a player sees, so a new step must go
    /// where it falls in the game's sequence.
    /// </summary>
    private void showHintMessage() {
        bool isJapanese = Application.systemLanguage == SystemLanguage.Japanese;
        // Any language other than Japanese falls back to English.
        bool flag1 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectMushroomColor);
        if(!flag1) {
            hintText.text = isJapanese ?
                "部屋にあるきのこをよく見て、入力する場所を探してみよう" :
                "Examine the mushrooms in the room.";
            return;
        }
        bool flag2 = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.PanelGrape);
        if(!flag2) {
            hintText.text = isJapanese ? "本棚をよく調べてみよう" : "Examine the book shelf.";
            return;
        }
        bool flag3 = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.PanelPumpkin);
        if(!flag3) {
            hintText.text = isJapanese ? "テーブルの上をよく調べてみよう" : "Examine on the table.";
            return;
        }
        bool flag4 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.OpenBookShelf);
        if(!flag4) {
            hintText.text = isJapanese ? "ドライバーを使う場所を探してみよう" : "Find the place you use the driver.";
            return;
        }
        bool flag5 = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Doll);
        if(!flag5) {
            hintText.text = isJapanese ? "ぶどうのパネルをはめる場所を探してみよう" :
                "Find the place you use the panel on which a grape is painted.";
            return;
        }
        // Until the pumpkin box is solved, the hint depends on whether the pumpkin panel has been
        // placed yet: place it first, then look behind the grape picture.
        bool flag6 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectPumpkinBox);
        if(!flag6) {
            bool flag7 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.PanelPumpkin);
            if(!flag7) {
                hintText.text = isJapanese ?
                    "かぼちゃのパネルをはめる場所を探してみよう" :
                    "Find the place you use the panel on which a pumpkin is painted.";
                return;
            }
            hintText.text = isJapanese ? "ぶどうの絵の後ろをよく見て、入力する場所を探してみよう" :
                "Examine behind the picture on which a grape is painted.";
            return;
        }
        // Same two-stage split as the pumpkin step, keyed on the marron panel.
        bool flag8 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectBookHeight);
        if(!flag8) {
            bool flag9 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.PanelMarron);
            if(!flag9) {
                hintText.text = isJapanese ? "栗のパネルをはめる場所を探してみよう" :
                    "Find the place you use the panel on which a marron is painted.";
                return;
            }
            hintText.text = isJapanese ? "本棚にある本をよく見て、入力する場所を探してみよう" :
                "Examine the books on the book shelf.";
            return;
        }

        bool flag10 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectPanelOrder);
        if(!flag10) {
            // The doll must sit on the left side of the seesaw; any other status, including not
            // placed, gets the seesaw hint.
            LogicStatus flag11 = SingletonMonoBehaviour<DataManager>.Instance.GetFlagStatus(LogicFlags.SetDollOnSeesaw);
            if(flag11 != LogicStatus.Left) {
                hintText.text = isJapanese ? "シーソーの下にあるボタンを押す方法を考えよう。" :
                    "Think about how to press the button under the seesaw.";
                return;
            }
            bool flag12 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CutRopeInHouseBox);
            if(!flag12) {
                hintText.text = isJapanese ? "ナイフを使う場所を探してみよう" : "Find the place you use the knife.";
                return;
            }
            hintText.text = isJapanese ? "絵の後ろの色とパネルをよく見て、パネルをはめる位置を考えよう" :
                "Examine the color behind the pictures and the panel.";
            return;
        }

        bool flag13 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.MiddleKey);
        if(!flag13) {
            hintText.text = isJapanese ? "鍵を使う場所を探してみよう" : "Find the place you use the key.";
            return;
        }
        bool flag14 = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Rake);
        if(!flag14) {
            hintText.text = isJapanese ? "庭にある用具入れを調べてみよう" : "Examine the locker in the garden.";
            return;
        }
        bool flag15 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Rake);
        if(!flag15) {
            hintText.text = isJapanese ? "熊手を使う場所を探してみよう" : "Find the place you use the rake.";
            return;
        }
        bool flag16 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectBookAlphabet);
        if(!flag16) {
            hintText.text = isJapanese ? "用具入れの記号と本棚にある本をよく見て、入力する場所を探してみよう" : 
                "Examine the sign in the locker and the book on the bookshelf.";
            return;
        }
        // Each "find where to use" hint is gated on UsedItem, so an item that was only collected
        // still counts as unfinished.
        bool flag17 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.DriverPlus);
        if(!flag17) {
            hintText.text = isJapanese ? "ドライバーを使う場所を探してみよう" : "Find the place you use the driver.";
            return;
        }
        bool flag18 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.WindowHandle);
        if(!flag18) {
            hintText.text = isJapanese ? "鍵を使う場所を探してみよう" : "Find the place you use the key.";
            return;
        }
        bool flag19 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Apple);
        if(!flag19) {
            hintText.text = isJapanese ? "りんごを置く場所を探してみよう" : "Find the place you put the apple.";
            return;
        }
        bool flag20 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectWarm);
        if(!flag20) {
            hintText.text = isJapanese ? "窓の外のりんごとミノムシをよく見て、ボタンを押す順番を考えよう" : 
                "Examine the bagworms in the garden and the apples outside the window.";
            return;
        }
        bool flag21 = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Acorn);
        if(!flag21) {
            hintText.text = isJapanese ? "窓の付近を調べてみよう" : "Examine near the window.";
            return;
        }
        bool flag22 = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.MatchOnFire);
        if(!flag22) {
            hintText.text = isJapanese ? "マッチに火をつけてみよう" : "Put a fire on the match.";
            return;
        }
        bool flag23 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Leaves);
        if(!flag23) {
            hintText.text = isJapanese ? "落ち葉を使う場所を探してみよう" : "Find the place you use the leaves.";
            return;
        }
        bool flag24 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.MatchOnFire);
        if(!flag24) {
            hintText.text = isJapanese ? "火をつける場所を探してみよう" : "Find the place you put the fire.";
            return;
        }
        bool flag25 = SingletonMonoBehaviour<DataManager>.Instance.IsClearFlag(LogicFlags.CorrectMarronInFire);
        if(!flag25) {
            hintText.text = isJapanese ? "キャンプファイヤーにある栗をよく見て、入力する場所を探してみよう" :
                "Examine the marron in the campfire.";
            return;
        }
        bool flag26 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Knife);
        if(!flag26) {
            hintText.text = isJapanese ? "ナイフを使う場所を探してみよう" : "Find the place you use the knife.";
            return;
        }
        bool flag27 = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.LadderOpen);
        if(!flag27) {
            hintText.text = isJapanese ? "ハシゴをよく調べてみよう" : "Examine the ladder.";
            return;
        }
        bool flag28 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.LadderOpen);
        if(!flag28) {
            hintText.text = isJapanese ? "はしごを使う場所を探してみよう" : "Find the place you use the ladder.";
            return;
        }
        // The squirrel key and the minus driver both point to the tree, so two steps can show the
        // same text.
        bool flag29 = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.SquirrelKey);
        if(!flag29) {
            hintText.text = isJapanese ? "木の上をよく調べてみよう" : "Examine on the tree.";
            return;
        }
        bool flag30 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.SquirrelKey);
        if(!flag30) {
            hintText.text = isJapanese ? "鍵を使う場所を探してみよう" : "Find the place you use the key.";
            return;
        }
        bool flag31 = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.DriverMinus);
        if(!flag31) {
            hintText.text = isJapanese ? "木の上をよく調べてみよう" : "Examine on the tree.";
            return;
        }
        bool flag32 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Acorn);
        if(!flag32) {
            hintText.text = isJapanese ? "どんぐりを使う場所を探してみよう" : "Find the place you use the acorn.";
            return;
        }
        bool flag33 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Scoop);
        if(!flag33) {
            hintText.text = isJapanese ? "地図を見て、シャベルを使う場所を探してみよう" : 
                "Examine the map and find the place you use the shavel.";
            return;
        }
        bool flag34 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.DriverMinus);
        if(!flag34) {
            hintText.text = isJapanese ? "ドライバーを使う場所を探してみよう" : "Find the place you use the driver.";
            return;
        }
        bool flag35 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.BoxKey);
        if(!flag35) {
            hintText.text = isJapanese ? "小さな鍵を使う場所を探してみよう" : "Find the place you use the small key.";
            return;
        }
        bool flag36 = SingletonMonoBehaviour<DataManager>.Instance.GotItem(ItemTypes.Spring);
        if(!flag36) {
            hintText.text = isJapanese ? "宝箱の中をよく調べてみよう" : "Examine in the treasure box.";
            return;
        }
        bool flag37 = SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.Spring);
        if(!flag37) {
            hintText.text = isJapanese ? "持っている部品を使う場所を探してみよう" : "Find the place you use the parts.";
            return;
        }

        // すべてのフラグクリア
        hintText.text = isJapanese ? "鍵を使って部屋から脱出しよう" : "Escape from the room.";
    }
}
