using UnityEngine;
using UnityEngine.UI;
using PrineVan.UI;
using PrineVan.Common;

/// <summary>
/// Button that carries a before and after status for the listener handling BookShelfPanel.
/// </summary>
public class PanelButton : BaseButton {
    public LogicStatus PrevStatus;
    public LogicStatus NextStatus;

    protected override void clickButton() {
        SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)GameEventType.BookShelfPanel, gameObject);
    }
}
