/// <summary>
/// Called when a TW tween ends.
/// </summary>
public delegate void EmptyFinishAction();
