/*
 * Removes one or more block views as a single named command and records undo actions for them.
 * UndoThenExecuteCommand is the entry point. If any block is not Complete, it first rolls
 * execution back to the block before the first such block. It then builds the command and runs it
 * through the session. Apply removes the blocks last to first, and each removal's redo action goes
 * onto the undo stack. Complete then applies and records any post actions. IsInOrder checks a
 * selection against the forward flattened order of the tree.
 */
using System.Collections.Generic;
using System.Linq;

using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;


using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting.Replay.Commands
{
    public class RemoveBlockCommand : ICommand
    {
        private readonly IList<IFeatureTrackBlockViewModel> _blocks;
        private readonly bool _doUndo;
        private readonly IList<IFeatureTrackUndoAction> _postActions;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockContext _context;

        public bool IsAborted { get; }

        public string Name { get; }

        public RemoveBlockCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager, IFeatureTrackBlockContext context, bool doUndo, IList<IFeatureTrackUndoAction> postActions)
        {
            _blocks = blocks;
            _manager = manager;
            _context = context;
            _doUndo = doUndo;
            _postActions = postActions;
            // Script panes and expansion are closed on every block before the command runs.
            foreach (var block in _blocks)
            {
                block.ScriptOpen = false;
                block.Expanded = false;
            }

            // With no blocks Name stays null. One block is named by its id text, and several by
            // their ids joined with ", ", so ids 3, 5 and 7 give "3, 5, 7".
            switch (_blocks.Count)
            {
                case 0:
                    return;
                case 1:
                    Name = string.Format(Properties.Resources.BlockRemoveS, _blocks.First().BlockIdText);
                    break;
                default:
                    Name = string.Format(Properties.Resources.BlockRemoveP, _blocks.Select(b => b.BlockIdText.ToString()).Aggregate((acc, id) => acc + ", " + id));
                    break;
            }
        }

        /// <summary>
        /// Reports whether the blocks appear in the same order as the forward flattened walk that
        /// starts at the first block. Flattened [A, B, C, D] gives true for [A, C, D] and false for
        /// [C, A]. A repeated block is also false, and First throws on an empty list.
        /// </summary>
        public static bool IsInOrder(IList<IFeatureTrackBlockViewModel> blocks)
        {
            var test = blocks.First().GetForwardFlattened(false, false, true).ToArray();
            var idx = 0;
            foreach (var block in blocks)
            {
                // idx is not reset between blocks, so each match must come after the
                // previous one.
                for (; idx < test.Length; idx++)
                {
                    if (block == test[idx])
                    {
                        break;
                    }
                }

                if (idx >= test.Length)
                {
                    return false;
                }
                idx++;
            }

            return true;
        }

        public static void UndoThenExecuteCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager, IList<IFeatureTrackUndoAction> postActions = null)
        {
            if (blocks.Count == 0)
            {
                return;
            }

            var doUndo = false;
            // Only the first block that is not Complete matters. Rollback starts from the block
            // flattened before it, and with no such block nothing is removed.
            if (blocks.Any(b => b.State != UndoState.Complete))
            {
                var undoBlock = blocks.First(b => b.State != UndoState.Complete);
                var undoStart = undoBlock?.GetPreviousBlockFlattened(true, false);
                if (undoStart == null)
                {
                    return;
                }

                doUndo = true;
                // The last argument tells UndoToRoot whether the rollback start is the removed
                // block's own parent.
                InsertBlockCommand.UndoToRoot(undoStart, manager, true, undoStart == undoBlock.Parent);
            }

            // postActions is handed to the command here, so Complete runs and records them.
            var cmd = new RemoveBlockCommand(blocks, manager, Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext, doUndo, postActions);
            Session.Current.ExecuteCommand(cmd);
        }

        public void Apply()
        {
            // Blocks are removed last to first. Each removal's redo action is pushed right away,
            // so undo reinserts them first to last.
            foreach (IFeatureTrackBlockViewModel model in _blocks.Reverse())
            {
                var update = model as IFeatureTrackUpdateable;
                update.GetUndoState();
                // _doUndo is passed for both of the last two arguments. Each block must implement
                // IFeatureTrackUpdateable, because update.Block is read without a null check.
                var action = new RemoveBlockAction(model, update.Block, _manager, _context, _doUndo, _doUndo);
                action.Apply();
                UndoManagerBase.Instance.AddUndoAction(action.GetRedoAction());
            }
        }

        public void Complete()
        {
            if (_postActions == null)
            {
                return;
            }

            // Post actions run after every removal and are pushed as undo actions themselves, not
            // as their redo actions.
            foreach (var action in _postActions)
            {
                action.Apply();
                UndoManagerBase.Instance.AddUndoAction(action);
            }
        }

        public void Finally(bool succeeded)
        {
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// Clears a block's model state. It is only built through ApplyAndAdd, which applies it and
        /// records it at once.
        /// </summary>
        public class ClearModelStateAction : IFeatureTrackUndoAction
        {
            private readonly IFeatureTrackUndoState _block;

            private ClearModelStateAction(IFeatureTrackUndoState block)
            {
                _block = block;
            }

            public static void ApplyAndAdd(IFeatureTrackUndoState block)
            {
                var action = new ClearModelStateAction(block);
                action.Apply();
                UndoManagerBase.Instance.AddUndoAction(action);
            }

            public IUndoAction GetRedoAction()
            {
                // Returning itself makes undo and redo both clear the model state again. A null
                // state makes Apply do nothing.
                return this;
            }

            public void Apply()
            {
                _block?.ClearModelState(false);
            }
        }
    }
}
