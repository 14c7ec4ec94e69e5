/*
 * Sound identifiers starting at 1: ButtonClick, then StartEngine.
 */
namespace managers.sound
{
    public enum SoundName
    {
        ButtonClick = 1,
        StartEngine
    }
}
