/*
 * Running state values, with Marker as 1 and Static as 2.
 */
namespace managers.digitalContent
{
    public enum DCRunningState
    {
        Marker = 1,
        Static
    }
}
