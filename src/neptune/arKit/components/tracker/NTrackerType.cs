/*
 * Tracker kinds numbered from 1: Image, then VuMark.
 */
namespace neptune.arKit.components.tracker
{
    public enum NTrackerType
    {
        Image = 1,
        VuMark
    }
}
