/// <summary>
/// Sound effects; the value is the clip's index in SoundEffectManager.
/// </summary>
public enum SoundEffectTypes {
	None,
	Button,
	Input,
	Correct,
	Item,
	Key,
	Match,
	Switch,
}
