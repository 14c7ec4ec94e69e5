namespace neptune.interaction
{
    /// <summary>
    /// Numbering starts at 1, so default(NSwipeDirection), which is 0, names no direction.
    /// </summary>
    public enum NSwipeDirection
    {
        Up = 1,
        Down,
        Left,
        Right
    }
}
