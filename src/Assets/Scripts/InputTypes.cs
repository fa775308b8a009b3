/// <summary>
/// Input device last used to aim, switched each frame by InputManager.
/// </summary>
public enum InputTypes {
	GamePad,
	MouseKeys
}
