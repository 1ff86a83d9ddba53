/*
 * A single parameterless Complete method with no result.
 */
namespace OblaLio
{
    public interface IHasReplayableExecutableCommand
    {
        void Complete();
    }
}
