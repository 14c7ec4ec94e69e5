/*
 * Door states numbered from 1, with Close before Open.
 */
namespace digitalContents.car
{
	public enum DoorState
	{
		Close = 1,
		Open
	}
}
