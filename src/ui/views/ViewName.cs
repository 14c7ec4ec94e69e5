namespace ui.views
{
    /// <summary>
    /// Numbering starts at 1, so default(ViewName), which is 0, names no view. Each name is the
    /// registered view's object name.
    /// </summary>
    public enum ViewName
    {
        InfoView = 1
    }
}
