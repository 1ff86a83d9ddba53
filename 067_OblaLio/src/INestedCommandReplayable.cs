/*
 * Adds a settable DoScript flag to ICommandReplayable.
 */
namespace OblaLio
{
    public interface INestedCommandReplayable : ICommandReplayable
    {
        bool DoScript { get; set; }
    }
}
