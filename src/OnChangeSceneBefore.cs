/// <summary>
/// Work to run just before a scene load, after the loading doors close.
/// </summary>
public delegate void OnChangeSceneBefore();
