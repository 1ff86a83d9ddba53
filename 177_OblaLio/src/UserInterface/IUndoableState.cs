/*
 * GetState returns a TState, which must be an IUIState carrying a Name; RestoreState accepts one
 * back.
 */
namespace OblaLio.UserInterface
{
    public interface IUIState
    {
        string Name { get; }
    }

    public interface IUndoableState<TState> where TState: IUIState
    {
        TState GetState();
        void RestoreState(TState state);
    }
}
