/*
 * Holds a tool's current and previous internal states, and both can be set.
 */
namespace OblaLio.UserInterface
{
    public interface IToolManager
    {
        IToolInternalState CurrentState { get; set; }
        IToolInternalState PreviousState { get; set; }
    }
}
