using Melmedex.HistoryTracking.Properties;
using RalvoLio.ViewModels.Script;

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands
{
    /// <summary>
    /// Cuts history blocks in one undoable step: the blocks (view and script block) go to the history
    /// clipboard, from which PasteBelowCommand inserts them again, and are then removed as
    /// RemoveBlockCommand removes them.
    /// </summary>
    public class CutCommand : ICommand, ISkipDCMSolveCommand
    {
        private readonly IList<Tuple<IFeatureTrackBlockViewBase, IBlockBase>> _entries;
        private readonly RemoveBlockCommand _remove;

        private CutCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager, IFeatureTrackBlockContext context, bool doUndo)
        {
            _entries = blocks.OfType<IFeatureTrackUpdateable>()
                .Select(b => Tuple.Create((IFeatureTrackBlockViewBase)b, b.Block)).ToList();
            _remove = new RemoveBlockCommand(blocks, manager, context, doUndo);
            Name = Resources.CutBlocks;
        }

        public bool IsAborted => false;

        public string Name { get; }

        public void Prepare() => _remove.Prepare();

        public void Apply()
        {
            // The clipboard is set through its undo action, so undoing the cut gives the old clipboard back.
            SetClipboardAction.ApplyAndAdd(_entries);
            _remove.Apply();
        }

        public void Complete() => _remove.Complete();

        public void Finally(bool succeeded) => _remove.Finally(succeeded);

        /// <summary>
        /// Rolls the model back to before the first block that has a model state (as a removal does), then
        /// cuts the blocks. Nothing happens on an empty list.
        /// </summary>
        public static void UndoAndExecute(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager)
        {
            if (blocks.Count == 0)
                return;

            var doUndo = false;
            if (blocks.Any(b => b.State != UndoState.NoModelState && b is IFeatureTrackUpdateable updateable && !(updateable.Block is IExpressionBlock)))
            {
                var start = blocks.First(b => b.State != UndoState.NoModelState);
                var prev = start.GetPreviousBlockFlattened(true);
                if (prev == null)
                    return;
                doUndo = true;
                InsertBlockCommand.UndoToRoot(prev, manager, true, prev == start.Parent);
            }

            Session.Current.ExecuteCommand(new CutCommand(blocks, manager, Session.Current.ScriptingContext.ActiveContext, doUndo));
        }
    }
}
