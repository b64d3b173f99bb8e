/// <summary>
/// Tap on a topic button's play or buy button.
/// </summary>
public delegate void RowdyRumbleCallBackOnClick();
