namespace neptune.ui.core
{
    /// <summary>
    /// Numbering starts at 1, so default(NUICreationMode), which is 0, names no mode.
    /// </summary>
    public enum NUICreationMode
    {
        Instance = 1,
        Prefab
    }
}
