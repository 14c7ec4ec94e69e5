/*
 * Running type values: OnlyMarker is 1 and MarkerAndStatic is 2.
 */
namespace managers.digitalContent
{
    public enum DCRunningType
    {
        OnlyMarker = 1,
        MarkerAndStatic
    }
}
