namespace neptune.ui.controls.toggle
{
    /// <summary>
    /// Numbering starts at 1, so default(NToggleMode), which is 0, names no mode.
    /// </summary>
    public enum NToggleMode
    {
        Always = 1,
        OneTime
    }
}
