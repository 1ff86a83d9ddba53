/*
 * Moves block views within a feature track as one undoable command. The static entry first handles
 * special kinds of block. Tool method blocks are replayed from their script files at the target,
 * and that ends the call. Toolbox tool blocks are rebuilt from their scripts and inserted as fresh
 * copies. The remaining blocks are rolled back as far as needed, recorded for replay and passed to
 * a new instance, whose Apply removes them through RemoveBlockCommand and re-inserts each through
 * InsertBlockCommand at the target.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.HistoryTracking.Actions;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using ICommand = OblaLio.Commands.ICommand;

namespace Melmedex.HistoryTracking.Commands
{
    public class MoveBlockCommand : ICommand
    {
        private readonly IList<IFeatureTrackBlockViewModel> _views;
        private readonly Dictionary<IFeatureTrackBlockViewModel, IBlockBase> _blockMap;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockContext _context;
        private readonly bool _prepend;
        private readonly IFeatureTrackBlockViewModel _toItem;
        private readonly bool _undo;

        private MoveBlockCommand(IList<IFeatureTrackBlockViewModel> item,
                                 IFeatureTrackBlockViewModel toItem,
                                 bool prepend,
                                 bool undo,
                                 IFeatureTrackManager manager,
                                 IFeatureTrackBlockContext context)
        {
            _views = item;
            _manager = manager;
            _context = context;
            _toItem = toItem;
            _prepend = prepend;
            _undo = undo;
            // Captures each view's model block before Apply removes the views, so the inserts can
            // reattach them; a view that is not IFeatureTrackUpdateable maps to null, and a view
            // listed twice makes ToDictionary throw.
            _blockMap = _views.ToDictionary(v => v, v => (v as IFeatureTrackUpdateable)?.Block);

            // With no views the command keeps a null Name, and this return also keeps Aggregate
            // below from running on an empty sequence, where it would throw.
            if (_views.Count == 0)
            {
                return;
            }

            if (_views.Count == 1)
            {
                Name = string.Format(Properties.Resources.BlockMoveS, _views.First().BlockIdText);
            }
            else
            {
                // Joins the ids with commas, so ids 3, 5 and 7 give "3, 5, 7" in the plural
                // message.
                Name = string.Format(Properties.Resources.BlockMoveP, _views.Select(b => b.BlockIdText.ToString()).Aggregate((acc, id) => acc + ", " + id));
            }
        }

        /// <summary>
        /// The command never reports itself as aborted.
        /// </summary>
        public bool IsAborted => false;

        public string Name { get; }

        public void Apply()
        {
            // Because && binds tighter than ||, this holds when prepending onto a tool block or
            // when the target has any tool-block ancestor; in that case each view that is not
            // Valid is first suppressed on its own.
            if (_prepend && _toItem is IFeatureTrackToolBlockViewModel || (_toItem?.GetAncestors()?.Any(a => a is IFeatureTrackToolBlockViewModel) ?? false))
            {
                foreach (var item in _views)
                {
                    if (item.State != UndoState.Valid)
                    {
                        SuppressBlockCommand.UndoThenExecuteCommand(new List<IFeatureTrackBlockViewModel> { item }, _manager, true);
                    }
                }
            }

            // Undo items and remove them from the tree
            Session.Current.ExecuteCommand(new RemoveBlockCommand(_views, _manager, _context, _undo, null, true));

            // Now re-insert at the new place in reverse order
            foreach (var item in _views.Reverse())
            {
                // Each view is paired with the model block captured at construction, before the
                // removal above ran, and every insert uses the same target and prepend flag.
                Session.Current.ExecuteCommand(new InsertBlockCommand(item, _blockMap[item], _toItem, _prepend, _manager, _context, true));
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

        /// <summary>
        /// Rolls back as far as needed, records the move for replay and runs it as one command;
        /// does nothing unless the manager is a OblaLio manager.
        /// </summary>
        public static void UndoThenExecuteCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackBlockViewModel toItem, bool prepend, IFeatureTrackManager manager)
        {
            // Any other kind of manager makes the call a no-op.
            if (!(manager is IOblaLioFeatureTrackManager oblaLioFeatureTrackManager))
            {
                return;
            }

            // Reversed, so the replay files are inserted from the last listed block to the first.
            List<IFeatureTrackToolMethodBlockViewModel> toolMethodBlocks = blocks.OfType<IFeatureTrackToolMethodBlockViewModel>().Reverse().ToList();

            if (toolMethodBlocks.Any())
            {
                // The target is activated before the replay files are inserted; once any tool
                // method block is found the method returns after the loop, so the other blocks in
                // the list are left unmoved.
                manager.ActivateBlock(toItem);

                // Now re-create all of the blocks
                foreach (var item in toolMethodBlocks)
                {
                    Session.Current.ScriptingContext.ScriptFileManager.InsertReplayFile(item.FilePath, oblaLioFeatureTrackManager.ScriptEnvironment);
                }

                return;
            }

            // Only tool blocks that came from the toolbox are rebuilt as copies; the others stay
            // in the list and are moved normally.
            List<OblaLio.IOblaLioFeatureTrackToolBlockViewModel> toolBlocks = blocks.OfType<OblaLio.IOblaLioFeatureTrackToolBlockViewModel>().Where(b => b.FromToolbox).Reverse().ToList();

            // The view projection is saved before anything changes, so it can be restored after
            // the move on newer journals.
            Matrix viewOrientation = InteractionWindow.ActiveWindow.ActiveView.Projection;

            // Now re-create all of the blocks
            foreach (var item in toolBlocks)
            {
                IFeatureTrackBlockAndViewFactory blockFactory = oblaLioFeatureTrackManager.Context.BlockFactory;
                string script = item.Block.__Script;
                // The id is the title with all whitespace removed and the digit 1 appended by
                // string concatenation, so "Hole Tool" becomes "HoleTool1".
                string blockId = System.Text.RegularExpressions.Regex.Replace(item.BlockTitle, @"\s+", string.Empty) + 1;
                bool force = false;
                // Only a method block contributes its __ForceDouble flag; every other block passes
                // false.
                bool force1 = item.Block is IMethodBlock methodBlock ? methodBlock.__ForceDouble : false;

                if (blockFactory.TryCreateToolBlock(script,
                    blockId,
                    force,
                    force1,
                    out IFeatureTrackBlockViewBase view,
                    out IBlockBase block))
                {
                    // If creation fails or the view is not an OblaLio view, the original stays in
                    // the list and is moved like any other block.
                    if (view is IOblaLioFeatureTrackBlockViewModel blockViewBase)
                    {
                        blockViewBase.Title = item.BlockTitle;
                        blockViewBase.ImageKey = item.ImageKey;

                        // Remove the item, it is replaced by the new copy
                        blocks.Remove(item);

                        // Insert the copy of the block
                        InsertBlockCommand.UndoThenExecuteCommand(blockViewBase, block, toItem, prepend, manager, true);

                        // Marked complete only after the copy has been inserted.
                        blockViewBase.SetComplete();
                    }
                }
            }

            if (toolBlocks.Any())
            {
                // The target is notified once if any toolbox blocks were found, whether or not
                // their copies were created.
                toItem.OnStateChange(true);
            }

            // Nothing remains to move when every block was replaced by a copy.
            if (blocks.Count == 0)
            {
                return;
            }

            bool undo = false;
            if (blocks.Any(b => b.State != UndoState.Valid))
            {
                // The earliest non-Valid block in list order decides where rolling back starts:
                // from the block before it in flattened order, and again from the target. When no
                // such earlier block exists, the move is abandoned and nothing is recorded.
                IFeatureTrackBlockViewModel block = blocks.First(b => b.State != UndoState.Valid);
                IFeatureTrackBlockViewModel? ancestor = block?.GetPreviousBlockFlattened(true);
                if (ancestor == null)
                {
                    return;
                }

                // The flag goes into the command and from there into RemoveBlockCommand.
                undo = true;
                InsertBlockCommand.UndoToRoot(ancestor, manager, true, ancestor == blocks.First()?.Parent);
                InsertBlockCommand.UndoToRoot(toItem, manager, true, prepend);
            }

            // The move is journaled before it runs, as the prepend flag, the target id and the ids
            // of the blocks still in the list.
            ReplayMoveAction.Instance.Record(prepend, toItem.JournalId, blocks.Select(b => b.JournalId).ToArray());

            // Now execute the command to move the items
            IFeatureTrackBlockContext context = Session.Current.ScriptingContext.ActiveContext;
            MoveBlockCommand command = new MoveBlockCommand(blocks, toItem, prepend, undo, manager, context);
            Session.Current.ExecuteCommand(command);

            // Only journals newer than version 4 restore the saved projection and switch back to
            // the selection tool.
            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 4)
            {
                InteractionWindow.ActiveWindow.ActiveView.Projection = viewOrientation;
                Session.Current.ScriptingContext.SetSelectionTool();
            }
        }
    }
}
