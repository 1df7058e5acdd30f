/// <summary>
/// Saved state of an item: not picked up yet, held, or used up.
/// </summary>
public enum ItemStatus {
	None,
	Belonging,
	Used,
}
