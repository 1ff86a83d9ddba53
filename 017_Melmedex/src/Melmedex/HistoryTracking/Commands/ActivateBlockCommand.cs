/*
 * Moves the feature track to a chosen block and then settles the user interface inside an undoable
 * command. The static ExecuteCommand picks the target block and has the run manager undo, redo and
 * regenerate. It then runs an ActivateBlockCommand whose Apply clears both selections, may switch
 * to the selection tool, and restores the view projection captured before the replay. The
 * three-argument ExecuteCommand forwards to the full form with fixed defaults.
 */
using System.Linq;
using Melmedex.HistoryTracking.Properties;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands
{
    public class ActivateBlockCommand : ICommand, ISkipDCMSolveCommand
    {
        private readonly IFeatureTrackBlockViewModel _block;
        private readonly IFeatureTrackManager _manager;
        /// <summary>
        /// Projection read from the active view in ExecuteCommand before the replay, and set again
        /// in Apply, so the view ends up with the projection it had before activation.
        /// </summary>
        private readonly Matrix _projection;
        private readonly bool _setSelectionTool;

        public ActivateBlockCommand(IFeatureTrackBlockViewModel block, IFeatureTrackManager manager, Matrix projection, bool setSelectionTool)
        {
            _manager = manager;
            _block = block;
            Name = string.Format(Resources.BlockMoveToBlock, _block.BlockIdText);
            _projection = projection;
            _setSelectionTool = setSelectionTool;
        }

        public bool IsAborted => false;
        public string Name { get; }

        public void Apply()
        {
            var context = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
            context.ClearSelection();
            context.ClearSecondarySelection();
            if (_setSelectionTool)
            {
                Session.Current.ScriptingContext.SetSelectionTool();
            }

            InteractionWindow.ActiveWindow.ActiveView.Projection = _projection;
        }

        public static void ExecuteCommand(IFeatureTrackBlockViewModel item, IFeatureTrackManager manager, bool undoSketch = true, bool checkExpanded = true, bool setSelectionTool = true)
        {
            // Only a run manager that implements IReplayBlockExecutor can replay blocks; with any
            // other, the call returns without running a command.
            if (!(manager.RunManager is IReplayBlockExecutor rm))
            {
                return;
            }

            if (checkExpanded)
            {
                // A collapsed block with children stands for its whole subtree, so the target
                // becomes its last descendant; if none is returned, the block itself is kept.
                if (item?.Children?.Any() == true && !item.Expanded)
                {
                    item = item.GetLastDescendant(true, false) ?? item;
                }
            }

            var projection = InteractionWindow.ActiveWindow.ActiveView.Projection;
            // The run manager undoes from the block that follows item in flattened order, redoes
            // up to item, then regenerates item, passing undoSketch and checkExpanded through.
            var blockAfterEndBlock = item.GetNextBlockFlattened(true, false);
            rm.Undo(blockAfterEndBlock as IFeatureTrackUpdateable, true);
            rm.Redo(item as IFeatureTrackUpdateable);
            rm.Regenerate(item as IFeatureTrackUpdateable, true, undoSketch, checkExpanded);
            Session.Current.ExecuteCommand(
                new ActivateBlockCommand(
                    item,
                    manager,
                    projection,
                    setSelectionTool));
        }

        /// <summary>
        /// Activates the block as the form above does; canUndoDoCommandBlocks says whether the
        /// commands of a sketch block may be undone on the way (its undoSketch option).
        /// </summary>
        public static void ExecuteCommand(IFeatureTrackBlockViewModel item, IFeatureTrackManager manager, bool canUndoDoCommandBlocks)
        {
            ExecuteCommand(item, manager, undoSketch: canUndoDoCommandBlocks, checkExpanded: true, setSelectionTool: true);
        }

        public void Complete() { }
        public void Finally(bool succeeded) { }
        public void Prepare() { }
    }
}
