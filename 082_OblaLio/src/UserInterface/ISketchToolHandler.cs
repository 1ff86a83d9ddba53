/*
 * Sketch interaction handler that also drags, exposing a settable current state and a state count.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
    public interface ISketchToolHandler : IInteractionHandler, IDrag
    {
        int CurrentState { get; set; }
        int NumStates { get; }

    }
}
