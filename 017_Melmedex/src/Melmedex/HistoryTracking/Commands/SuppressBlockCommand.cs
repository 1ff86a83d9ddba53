/*
 * Suppresses or unsuppresses a list of feature track blocks as one command. UndoThenExecuteCommand
 * is the entry point. It finds the block before the first listed one, rolls the model back to it
 * through InsertBlockCommand.UndoToRoot, and then runs the command through the session. Apply
 * walks the list from last to first, and for each block it handles the non-drop-zone children
 * depth first, before the block itself. Every block whose state changes gets a SuppressBlockAction
 * applied, and that action's redo action is pushed on the undo manager.
 */
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.HistoryTracking.Commands
{
    public class SuppressBlockCommand : ICommand, OblaLio.IReplayCommand, OblaLio.ISkipDCMSolveCommand
    {
        private readonly IList<IFeatureTrackBlockViewModel> _blocks;
        private readonly bool _suppress;
        private readonly IFeatureTrackManager _manager;

        private SuppressBlockCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager, bool doSuppress)
        {
            _blocks = blocks;
            _manager = manager;
            _suppress = doSuppress;
            // For several blocks, Name joins the block ids with ", ", so ids 3 and 5 give "3, 5"
            // in the plural resource. With no blocks, Name stays null.
            if (doSuppress)
            {
                switch (_blocks.Count)
                {
                    case 0:
                        return;
                    case 1:
                        Name = string.Format(Properties.Resources.BlockSuppressS, _blocks.First().BlockIdText);
                        return;
                    default:
                        Name = string.Format(Properties.Resources.BlockSuppressP, _blocks.Select(b => b.BlockIdText.ToString()).Aggregate((acc, id) => acc + ", " + id));
                        return;
                }
            }

            switch (_blocks.Count)
            {
                case 0:
                    return;
                case 1:
                    Name = string.Format(Properties.Resources.BlockUnSuppressS, _blocks.First().BlockIdText);
                    return;
                default:
                    Name = string.Format(Properties.Resources.BlockUnSuppressP, _blocks.Select(b => b.BlockIdText.ToString()).Aggregate((acc, id) => acc + ", " + id));
                    return;
            }
        }

        public bool IsAborted => false;

        public string Name { get; }

        public static void UndoThenExecuteCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager, bool doSuppress)
        {
            if (blocks.Count == 0) //nothing to do
            {
                return;
            }

            // Past the check above the list is non-empty. When no earlier block exists, neither
            // the rollback nor the command runs.
            var oldest = blocks.First()?.GetPreviousBlockFlattened(true, false);
            if (oldest == null) //nothing more to do
            {
                return;
            }

            // The view projection is captured before the rollback and the command run, so that it
            // can be put back afterwards for journal versions above 4.
            var projection = (OblaLio.UserInterface.InteractionWindow.ActiveWindow as IHostWindow).ActiveView.Projection;
            // The last argument tells UndoToRoot whether the earlier block is the first block's
            // parent.
            InsertBlockCommand.UndoToRoot(oldest, manager, true, oldest == blocks.First().Parent);

            var command = new SuppressBlockCommand(blocks, manager, doSuppress);
            OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            
            // For 232: SPA-4881, we need to update the model projection to fix a scroll bug
            // where the scroll is outside the re-orderd model window
            // For 241 (version > 4) retain the updated projection (prevent model scroll).
            if (OblaLio.UserInterface.Session.Current.ScriptingContext.JournalFeatureTrackVersion > 4)
            {
                (OblaLio.UserInterface.InteractionWindow.ActiveWindow as IHostWindow).ActiveView.Projection = projection;
                OblaLio.UserInterface.Session.Current.ScriptingContext.SetSelectionTool();
            }
        }

        // Apply is similar to a command's Execute. Apply() is not called on Redo.
        public void Apply()
        {
            // must suppress ends first, the sketch from them is used to re-create the others
            foreach (var b in _blocks.Reverse())
            {
                SuppressBlock(b);
            }
        }

        private void SuppressBlock(IFeatureTrackBlockViewModel block)
        {
            // Children are handled before their parent, and drop zone children are skipped along
            // with their own descendants.
            if (block.Children != null && block.Children.Count > 0)
            {
                foreach (var child in block.Children)
                {
                    if (!(child is IFeatureTrackDropZoneBlockViewModel))
                    {
                        SuppressBlock(child);
                    }
                }
            }

            // Blocks already in the target state are left alone. Suppressing a Suppressed block
            // gives true == true, and unsuppressing a Normal block gives false == false, so both
            // return.
            if ((block.State == UndoState.Suppressed) == _suppress)
            {
                return;
            }

            var suppressBlockAction = new SuppressBlockAction(block, _suppress, _manager);
            suppressBlockAction.Apply();
            // The redo action goes on the undo manager for every block actually changed, children
            // included.
            OblaLio.UndoManagerBase.Instance.AddUndoAction(suppressBlockAction.GetRedoAction(), OblaLio.UndoActionType.Default);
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
