/*
 * Game states numbered from 1: Running, then Paused.
 */
namespace neptune.game
{
    public enum NGameState
    {
        Running = 1,
        Paused
    }
}
