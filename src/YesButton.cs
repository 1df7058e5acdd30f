/*
 * Starts a new game. After the button sound it clears saved progress, marks GameStart as Clear
 * again, and sends the Start event with this button as the sender, in that order.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;

public class YesButton : BaseButton
{
    /// <summary>
    /// ボタンクリック
    /// </summary>
    protected override void clickButton()
    {
        // SE再生
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);

        // リセット
        DataManager.Instance.Reset();

        // ゲームスタートフラグを立てる
        DataManager.Instance.SaveFlagStatus(LogicFlags.GameStart, LogicStatus.Clear);

        // 担当箇所にメッセージを渡す
        EventManager.Instance.SendEvent((int)GameEventType.Start, this.gameObject);
    }
}
