/*
 * Sets a block's model state to a new value through UpdateModel. GetRedoAction returns a copy with
 * old and new swapped, so undoing the change restores the old value and redoing that restores the
 * new one.
 */
using OblaLio.UserInterface;

namespace OblaLio.Scripting.Replay.Commands
{
    public class SetModelStateUndoAction : IFeatureTrackUndoAction
    {
        private readonly IFeatureTrackUndoState _state;
        private readonly string _oldState;
        private readonly string _newState;

        public SetModelStateUndoAction(IFeatureTrackUndoState state, string oldState, string newState)
        {
            _state = state;
            _oldState = oldState;
            _newState = newState;
        }

        public IUndoAction GetRedoAction()
        {
            return new SetModelStateUndoAction(_state, _newState, _oldState);
        }

        public void Apply()
        {
            _state.UpdateModel(_newState, true);
        }
    }
}
