/*
 * Two baggage states numbered from 1, with Close before Open.
 */
namespace digitalContents.car
{
    public enum BaggageState
    {
        Close = 1,
        Open
    }
}
