/*
 * An undoable action that sets a feature track undo state's model to a stored state string. Its
 * redo action is the same action with old and new swapped, so applying the pair moves the model
 * back and forth.
 */
using OblaLio;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands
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
