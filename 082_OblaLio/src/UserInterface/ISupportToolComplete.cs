/*
 * Tool that reports whether it can complete, completes, and names its completion command.
 */
namespace OblaLio.UserInterface
{
    public interface ISupportToolComplete
    {
        bool CanComplete { get; }
        void Complete();
        string CompleteCommandName { get; }
    }
}
