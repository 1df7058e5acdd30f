using UnityEngine;
using UnityEngine.UI;
using PrineVan.UI;
using PrineVan.Common;

/// <summary>
/// Button that reports its panelPosition through BoxPanel.
/// </summary>
public class PanelInBoxButton : BaseButton {
    [SerializeField]
    public PanelPosition panelPosition;

    protected override void clickButton() {
        SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)GameEventType.BoxPanel, gameObject);
    }
}
