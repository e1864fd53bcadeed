/// <summary>
/// Callback types: OnEvent takes nothing, and OnClickEvent gets the clicked button and its
/// arguments.
/// </summary>
public delegate void OnEvent();

public delegate void OnClickEvent(BaseButton sender, CustomEventArgs args);
