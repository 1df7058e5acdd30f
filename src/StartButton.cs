using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;

/// <summary>
/// The first press sets GameStart to Clear and opens the game; every later press asks for a reset
/// instead.
/// </summary>
public class StartButton : BaseButton
{
    /// <summary>
    /// ボタンクリック
    /// </summary>
    protected override void clickButton()
    {
        // SE再生
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);

        // メッセージを飛ばす
        GameEventType status = GameEventType.EventNone;

        // ゲームstartフラグの状態を取る
        LogicStatus flag = DataManager.Instance.GetFlagStatus(LogicFlags.GameStart);

        // 状態が0ならゲーム画面を表示する
        if (flag == LogicStatus.None)
        {
            // The flag is saved before the event is sent, so handlers of Start already see
            // GameStart as Clear.
            DataManager.Instance.SaveFlagStatus(LogicFlags.GameStart, LogicStatus.Clear);
            status = GameEventType.Start;
        }
        else
        {
            status = GameEventType.ResetDialogOn;
        }

        // 担当箇所にメッセージを渡す
        EventManager.Instance.SendEvent((int)status, this.gameObject);
    }
}
