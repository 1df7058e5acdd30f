/// <summary>
/// Saved state of a logic flag. None is a fresh save; the panel flags hold the fruit set there and
/// the seesaw flag the side the doll sits on.
/// </summary>
public enum LogicStatus {
	None,
	Clear,
	Grape,
	Pumpkin,
	OriginalStatus,
	Left,
	Right,
}
