namespace ui.popups
{
    /// <summary>
    /// Numbering starts at 1, so default(PopupName), which is 0, names no popup. Each name is the
    /// registered popup's object name.
    /// </summary>
    public enum PopupName
    {
        DigitalContentPopup = 1
    }
}
