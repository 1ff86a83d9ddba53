/*
 * Adds or removes one imported parameter of a feature track block as an undoable command. The
 * constructor looks forward in flattened order for the first block that needs regeneration or is
 * not in the Normal state. Apply changes the parameter, then walks the chain of blocks through
 * each undo state's NextBlock. For each block it reapplies that block's own model and block state
 * and pushes the redo action. The walk stops at the block found by the constructor, at the end of
 * the chain, or at a block with no undo state.
 */
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System.Linq;

namespace Melmedex.HistoryTracking.Commands
{
    //Toggle the parameter list for each item

    public class ToggleImportParameterCommand : ICommand, OblaLio.IReplayCommand, OblaLio.ISkipDCMSolveCommand
    {
        private readonly IImportedParameterViewModel _item;
        private readonly bool _add;
        private readonly IFeatureTrackUpdateable _block;
        private readonly IFeatureTrackBlockViewModel _firstRegen;

        public ToggleImportParameterCommand(IImportedParameterViewModel item, bool add, IFeatureTrackUpdateable block)
        {
            _item = item;
            _add = add;
            _block = block;
            var oblaLioBlock = _block as IOblaLioFeatureTrackBlockViewModel;
            // When the block is not an IOblaLioFeatureTrackBlockViewModel this stays null, so
            // Apply walks on until the chain ends or an undo state is missing.
            _firstRegen = oblaLioBlock?.GetForwardFlattened(true, false, false)?.FirstOrDefault(b => b.RegenerateRequired || b.State != UndoState.Normal);

            //FT-2359, JIRA 128833 - Fix message for suppressed or used in toggling state
            Name = Properties.Resources.BlockImportParameter;
        }

        public bool IsAborted => false;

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
            while (current != _firstRegen && current != null)
            {
                var undo = current.GetUndoState();
                if (undo == null)
                {
                    return;
                }
                var setAction = new SetModelStateUndoAction(undo, undo.ModelState, undo.BlockState);
                setAction.Apply();
                Session.Current.AddUndoAction(setAction.GetRedoAction(), OblaLio.UndoActionType.Default);
                current = undo.NextBlock;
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
