/*
 * Bonnet states with Close as 1 and Open as 2.
 */
namespace digitalContents.car
{
	public enum BonnetState
	{
		Close = 1,
		Open
	}
}
