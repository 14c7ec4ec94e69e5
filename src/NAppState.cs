/// <summary>
/// Application states: NONE is -1, then IDLE, SCANNING and READY numbered from 1.
/// </summary>
public enum NAppState
{
	NONE = -1,
	IDLE = 1,
	SCANNING,
	READY
}
