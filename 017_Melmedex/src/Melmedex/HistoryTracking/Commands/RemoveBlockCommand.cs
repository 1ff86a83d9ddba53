using Melmedex.HistoryTracking.Properties;
using RalvoLio.ViewModels.Script;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands
{
    /// <summary>
    /// Command that removes history blocks in one undoable step, first rewriting anything that
    /// depends on an expression block so later steps keep evaluating.
    /// </summary>
    public class RemoveBlockCommand : ICommand, ISkipDCMSolveCommand
    {
        private readonly IList<IFeatureTrackBlockViewModel> _blocks;
        private readonly bool _doUndo;
        private readonly IList<IFeatureTrackUndoAction> _postActions;
        private readonly bool _forceReset;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockContext _context;

        /// <summary>
        /// Blocks are expected in history order; Apply walks them in reverse. An empty list leaves
        /// Name null.
        /// </summary>
        public RemoveBlockCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager, IFeatureTrackBlockContext context, bool doUndo, IList<IFeatureTrackUndoAction> postActions = null, bool forceReset = true)
        {
            _blocks = blocks;
            _manager = manager;
            _context = context;
            _doUndo = doUndo;
            _postActions = postActions;
            _forceReset = forceReset;
            // Script panes and expansion are closed on every block before the command runs, even
            // when the list is empty.
            foreach (var block in _blocks)
            {
                block.ScriptOpen = false;
                block.Expanded = false;
            }

            switch (_blocks.Count)
            {
                case 0:
                    return;
                case 1:
                    Name = string.Format(Resources.BlockRemoveS, _blocks.First().BlockIdText);
                    break;
                default:
                    // With three blocks whose ids are 3, 5 and 8 the name lists "3, 5, 8".
                    Name = string.Format(Resources.BlockRemoveP, _blocks.Select(b => b.BlockIdText.ToString()).Aggregate((acc, id) => acc + ", " + id));
                    break;
            }
        }

        public bool IsAborted => false;

        public string Name { get; }

        /// <summary>
        /// Method to determine whether the blocks are in the same order as in the tree
        /// </summary>
        /// <param name="blocks"></param>
        /// <returns></returns>
        public static bool IsInOrder(IList<IFeatureTrackBlockViewModel> blocks)
        {
            // Walks the history forward from the first given block, so a block that sits before it
            // can never be found and the result is false. Suppressed blocks count, task blocks
            // stay collapsed. First throws on an empty list.
            var sortedBlocks = blocks.First().GetForwardFlattened(false, false, true).ToArray();
            var sortedIndex = 0;
            foreach (var block in blocks)
            {
                // The cursor never moves back, so each block must appear at or after the match for
                // the one before it.
                while (sortedIndex < sortedBlocks.Length)
                {
                    if (block == sortedBlocks[sortedIndex])
                        break;
                    sortedIndex++;
                }

                if (sortedIndex >= sortedBlocks.Length)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Rolls the model back to just before the first block that has a model state, then runs
        /// the removal. Nothing happens on an empty list.
        /// </summary>
        public static void UndoThenExecuteCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager, IList<IFeatureTrackUndoAction> postActions = null)
        {
            if (blocks.Count == 0)
                return;

            var view = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.Projection;
            var doUndo = false;
            // Undo is only needed when a non-expression block already holds a model state;
            // expression-only removals skip it.
            if (blocks.Any(b => b.State != UndoState.NoModelState && b is IFeatureTrackUpdateable updateable && !(updateable.Block is IExpressionBlock)))
            {
                var start = blocks.First(b => b.State != UndoState.NoModelState);
                var prev = start?.GetPreviousBlockFlattened(true);
                // The first block has no predecessor to roll back to, so the whole removal is
                // dropped.
                if (prev == null)
                    return;
                doUndo = true;

                // The last argument is true when the predecessor is the start block's parent.
                InsertBlockCommand.UndoToRoot(prev, manager, true, prev == start.Parent);
            }
            // The active scripting context is captured here, not at Apply time.
            var command = new RemoveBlockCommand(blocks, manager, Session.Current.ScriptingContext.ActiveContext, doUndo, postActions);
            Session.Current.ExecuteCommand(command);
            // The camera is put back only for journal versions above 4, so the rollback does not
            // leave the view changed.
            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 4)
            {
                ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.Projection = view;
                Session.Current.ScriptingContext.SetSelectionTool();
            }
        }

        public void Apply()
        {
            // Captured before any removal, so every ResetState call in the loop sees the same
            // first block that needs regeneration.
            var regenBlock = _manager.StartBlock.GetForwardFlattened(true, false, true).FirstOrDefault(b => b.State == UndoState.ModelState && b.RegenerateRequired);
            // Reverse order removes later blocks first, so each removal still finds the earlier
            // blocks it depends on.
            foreach (var blockView in _blocks.Reverse())
            {
                var block = (blockView as IFeatureTrackUpdateable)?.Block;

                // References are rewritten before the block goes away, while its name and script
                // can still be resolved.
                if (block is IExpressionBlock expression)
                    RemoveReferences(expression, _context, _manager.StartBlock, regenBlock);
                var removeBlockAction = new RemoveBlockAction(blockView, block, _manager, _context, _doUndo, _doUndo);
                removeBlockAction.Apply();
                // The redo action is what gets recorded, so undo plays the opposite of the
                // removal.
                UndoManager.Instance.AddUndoAction(removeBlockAction.GetRedoAction());

                if (block is IExpressionBlock && _forceReset)
                    ResetState(_manager.StartBlock, regenBlock);
            }

            // Runs once after every block is gone, so parameters and groups left with no owner are
            // cleared in one pass.
            Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.CleanUpParametersAndGroups();
        }

        /// <summary>
        /// Method to remove all references of the given block.
        /// Any parameters that are dependent on any blocks that have a dependency on a block will get their value changed to the
        /// value of the provided block's value.
        /// This ensures that a delete will never cause cascading errors downstream and parameters aren't fully removed
        /// </summary>
        /// <param name="block"></param>
        /// <param name="context"></param>
        /// <param name="startBlock"></param>
        /// <param name="regenBlock"></param>
        public static void RemoveReferences(IExpressionBlock block, IFeatureTrackBlockContext context, IFeatureTrackBlockViewModel startBlock, IFeatureTrackBlockViewModel regenBlock)
        {
            var parameters = new List<IScriptParameter>();
            foreach (var moniker in context.BlockDependencyTracker.WalkUp(block.Moniker))
            {
                // A moniker can resolve to a block parameter, a member parameter, or neither; each
                // match adds one entry.
                if (moniker.TryResolve(context, out var @object) && @object is IScriptBlockParameter p)
                    parameters.Add(p.Parameter);
                if (moniker.TryResolve(context, out var memberObject) && memberObject is IScriptMemberParameter m)
                    parameters.Add(m.Parameter);
            }

            foreach (var p in parameters)
            {
                // Parameter that had a dependency will have its value changed
                if (p != null && p.Value.Code == block.__Name)
                {
                    var val = block.__Parameter.Parameter.Value;
                    if (val != null)
                    {
                        ChangeParameterValueCommand.Execute(p, val);
                        continue;
                    }
                }

                // Other blocks that reference as the parent or are dependent on the block will have the name replaced with the script

                var opBlock = p.Moniker.GetBlock(context);
                // The dependent parameter's block may already be gone; it is skipped.
                if (opBlock == null)
                    continue;
                // Only whole names are replaced, so "a1" is left alone when removing "a". The
                // replacement is wrapped in brackets to keep precedence: removing "a" with script
                // "b+1" turns "a*2" into "(b+1)*2".
                var scriptNew = Regex.Replace(opBlock.__Script, "([^a-zA-Z_0-9\\-\\.]|^)" + block.__Name + "(?=\\W|$)", 
                                                match => match.Value.Replace(block.__Name, "(" + block.__Script + ")"));
                // The name does not appear in the script, so no change command is issued.
                if (opBlock.__Script == scriptNew)
                    continue;
                if (!opBlock.__ScriptMoniker.GetBlockMoniker().TryResolve(context, out IFeatureTrackObject nextBlock))
                    continue;
                var changeScript = nextBlock as IFeatureTrackBlockViewModel;
                if (changeScript != null)
                    ChangeBlockScriptCommand.ExecuteCommand(changeScript, scriptNew);
            }
        }

        /// <summary>
        /// This resets the start bock with an add and set so any removed intermediate blocks result in
        /// proper substitutions
        /// The add and set models that the next regenerated block will be an add which will ensure the
        /// proper substitution for the missing block.
        /// </summary>
        /// <param name="startBlock"></param>
        /// <param name="regenBlock"></param>
        private static void ResetState(IFeatureTrackBlockViewModel startBlock, IFeatureTrackBlockViewModel regenBlock)
        {
            // Left alone when the start block is already due for regeneration, since that
            // regeneration will pick up the change.
            if (!startBlock.RegenerateRequired)
                AddAndSetParameterCommand.UpdateModelState(startBlock, regenBlock);
        }

        public void Complete()
        {
            // Post actions run after the removal and each one is recorded so undo includes it.
            if (_postActions == null)
                return;

            foreach (var action in _postActions)
            {
                action.Apply();
                UndoManager.Instance.AddUndoAction(action);
            }
        }

        public void Finally(bool succeeded)
        {
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// Action to clear the model state before clearing the delete.  This ensures that the file saving
        /// work doesn't unintentionally have extra model states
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
                UndoManager.Instance.AddUndoAction(action);
            }

            public IUndoAction GetRedoAction()
            {
                return this;
            }

            public void Apply()
            {
                // A null block does nothing. The same action is its own redo, so undo and redo
                // both clear the state.
                _block?.ClearModelState(false);
            }
        }
    }
}
