/// <summary>
/// Delegate type for a parameterless callback that returns nothing.
/// </summary>
internal delegate void CompletedHandler();
