/*
 * Adds or removes an imported parameter, then walks the NextBlock chain from _block. For each
 * block it copies the BlockState into the ModelState through a SetModelStateUndoAction and records
 * that action. Because each action's redo swaps the two values, undo puts back the earlier model
 * states.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;


using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting.Replay.Commands
{
    public class ToggleImportParameterCommand : ICommand
    {
        private readonly FeatureTrackImportedParameterViewModel _item;
        private readonly bool _add;
        private readonly IFeatureTrackUpdateable _block;
        private readonly IFeatureTrackBlockViewModel _firstRegen;

        public bool IsAborted { get; }

        public string Name { get; }

        public void Apply()
        {
            if (_add)
            {
                _item.Add();
            }
            else
            {
                _item.Remove();
            }

            var current = _block;
            // The walk stops before _firstRegen, at the end of the chain, or at the first block
            // without an undo state.
            while (current != _firstRegen && current != null)
            {
                var state = current.GetUndoState();
                if (state == null)
                {
                    break;
                }

                var action = new SetModelStateUndoAction(state, state.ModelState, state.BlockState);
                action.Apply();
                Session.Current.AddUndoAction(action);
                current = state.NextBlock;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public void Prepare()
        {
        }
    }
}
