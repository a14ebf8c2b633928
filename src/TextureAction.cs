/// <summary>
/// Action bound to a GUI texture of the main menu.
/// </summary>
public delegate void TextureAction();
