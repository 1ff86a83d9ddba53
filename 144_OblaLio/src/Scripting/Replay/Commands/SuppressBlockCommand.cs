/*
 * Suppresses or unsuppresses a set of feature-track blocks, together with their descendants, as
 * one undoable command. UndoThenExecuteCommand rolls the track back to the block before the first
 * one, then executes the command through the session. Apply walks the blocks last to first.
 * SuppressBlock handles each block's children before the block itself and adds one redo action for
 * each block whose state changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting.Replay.Commands
{
    public partial class SuppressBlockCommand : ICommand, IReplayCommand
    {
        private readonly IList<IFeatureTrackBlockViewModel> _blocks;
        private readonly bool _suppress;
        private readonly IFeatureTrackManager _manager;

        #region ICommand Members

        public bool IsAborted => false;

        public string Name { get; }

        /// <summary>
        /// Returns without undoing or executing anything when the list is empty or the first block
        /// has no previous block.
        /// </summary>
        public static void UndoThenExecuteCommand(IList<IFeatureTrackBlockViewModel> blocks,
            IFeatureTrackManager manager, bool doSuppress)
        {
            if (blocks.Count == 0)
            {
                return;
            }

            var toUndo = blocks.First()?.GetPreviousBlockFlattened(true);
            if (toUndo == null)
            {
                return;
            }

            InsertBlockCommand.UndoToRoot(toUndo, manager, true, toUndo == blocks.First().Parent);
            var cmd = new SuppressBlockCommand(blocks, manager, doSuppress);
            UserInterface.Session.Current.ExecuteCommand(cmd);
        }

        public void Apply()
        {
            foreach (var v in _blocks.Reverse())
            {
                SuppressBlock(v);
            }
        }

        private void SuppressBlock(IFeatureTrackBlockViewModel block)
        {
            if (block.Children != null && block.Children.Count > 0)
            {
                foreach (var child in block.Children)
                {
                    // Drop-zone children are skipped, so they are never suppressed.
                    if (child is IFeatureTrackDropZoneBlockViewModel)
                    {
                        continue;
                    }

                    SuppressBlock(child);
                }
            }

            // A block already in the requested state gets no action and no undo entry, so running
            // the command twice does not toggle it back.
            if ((block.State == UndoState.Suppressed) == _suppress)
            {
                return; //already Suppressed(unsuppressed) - don't support toggling
            }

            var suppressAction = new SuppressBlockAction(block, _suppress, _manager);
            suppressAction.Apply();
            UndoManagerBase.Instance.AddUndoAction(suppressAction.GetRedoAction());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion

        #region IReplayCommand Members

        public void Prepare()
        {
        }

        #endregion
    }
}
