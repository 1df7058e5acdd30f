/// <summary>
/// The three places for a panel in the box.
/// </summary>
public enum PanelPosition {
	Left,
	Center,
	Right,
}
