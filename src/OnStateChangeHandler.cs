/// <summary>
/// Signature of GameStateManager.OnStateChange; handlers read the new and last state from the
/// manager.
/// </summary>
public delegate void OnStateChangeHandler();
