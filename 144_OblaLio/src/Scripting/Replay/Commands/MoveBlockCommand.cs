/*
 * Moves one or more feature track blocks before or after a target block as a session command, and
 * feeds the replay journal. UndoThenExecuteCommand is the entry point. It copies toolbox tool
 * blocks in place, undoes source and target toward a root when any block is still active, records
 * the move through ReplayMoveAction and executes a MoveBlockCommand. Apply may suppress the
 * blocks, then removes them all with one RemoveBlockCommand and reinserts each with an
 * InsertBlockCommand.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using ScriptEditorContracts.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using OblaLio.Commands.FeatureTracking;
using SuppressBlockCommand = Melmedex.HistoryTracking.Commands.SuppressBlockCommand;

namespace OblaLio.Scripting.Replay.Commands
{
    public partial class MoveBlockCommand : ICommand, ICommandBase, OblaLio.IReplayCommand
    {
        private readonly IList<IFeatureTrackBlockViewModel> _views;

        /// <summary>
        /// ToDictionary throws ArgumentException if the same view appears twice, and a view that is
        /// not IFeatureTrackUpdateable maps to null.
        /// </summary>
        private readonly Dictionary<IFeatureTrackBlockViewModel, IBlockBase> _blockMap;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockContext _context;
        private readonly bool _prepend;
        private readonly IFeatureTrackBlockViewModel _toItem;
        /// <summary>
        /// Passed unchanged to RemoveBlockCommand in Apply; UndoThenExecuteCommand sets it true
        /// only after undoing blocks back to a root.
        /// </summary>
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
            // Captured before removal so each view is re-inserted with its own block.
            _blockMap = _views.ToDictionary(v => v, v => (v as IFeatureTrackUpdateable)?.Block);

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
                // Several views join their id texts with commas, so ids 3, 4 and 5 give "3, 4, 5"
                // inside the BlockMoveP text; with no views Name stays null.
                Name = string.Format(Properties.Resources.BlockMoveP, _views.Select(b => b.BlockIdText.ToString()).Aggregate((acc, id) => acc + ", " + id));
            }
        }

        public bool IsAborted
        {
            get
            {
                return false;
            }
        }

        public string Name { get; }

        public void Apply()
        {
            bool suppress = true;
            // Suppression stays on when prepending to a tool block. Otherwise it depends on
            // whether the target has any tool block ancestor, and a null target or null ancestor
            // list turns it off.
            if (!_prepend || !(_toItem is IFeatureTrackToolBlockViewModel))
            {
                var toItem = _toItem;
                bool? nullable;
                if (toItem == null)
                {
                    nullable = null;
                }
                else
                {
                    var ancestors = toItem.GetAncestors();
                    if (ancestors == null)
                    {
                        nullable = null;
                    }
                    else
                        nullable = ancestors.Any((IFeatureTrackBlockViewModel a) => a is IFeatureTrackToolBlockViewModel);

                }
                suppress = nullable.GetValueOrDefault();
            }

            if (suppress)
            {
                foreach (IFeatureTrackBlockViewModel view in this._views)
                {
                    if (view.State != UndoState.Undone)
                    {
                        SuppressBlockCommand.UndoThenExecuteCommand(view.List<IFeatureTrackBlockViewModel>(), this._manager, true);
                    }
                }
            }

            Session.Current.ExecuteCommand(new RemoveBlockCommand(this._views, this._manager, this._context, this._undo, null));
            // Reinsertion goes last-first, each view against the same _toItem and _prepend, using
            // the block captured at construction.
            foreach (IFeatureTrackBlockViewModel view in this._views.Reverse<IFeatureTrackBlockViewModel>())
            {
                Session.Current.ExecuteCommand(new InsertBlockCommand(view, this._blockMap[view], this._toItem, this._prepend, this._manager, this._context, true));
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
        /// Returns without doing anything when manager is not IOblaLioFeatureTrackManger; the
        /// caller's blocks list is changed in place as tool block copies replace entries.
        /// </summary>
        public static void UndoThenExecuteCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackBlockViewModel toItem, bool prepend, IFeatureTrackManager manager)
        {
            var sparm = manager as IOblaLioFeatureTrackManger;
            if (sparm == null)
                return;

            // Toolbox tool blocks are copied rather than moved, last-first. ToList snapshots them,
            // so removing entries from blocks inside the loop leaves this list intact.
            var toolBlocks = blocks.OfType<IOblaLioFeatureTrackToolBlockViewModel>()
                .Where((IOblaLioFeatureTrackToolBlockViewModel b) => b.FromToolbox)
                .Reverse()
                .ToList();
            foreach (var viewModel in toolBlocks)
            {
                IFeatureTrackBlockAndViewFactory blockFactory = sparm.Context.BlockFactory;
                string script = viewModel.Block.__Script;
                // Whitespace is stripped from the title and the digit 1 appended, so the title
                // "Load Data" gives the name "LoadData1".
                string blockName = Regex.Replace(viewModel.BlockTitle, "\\s+", string.Empty) + 1;
                IMethodBlock methodBlock = viewModel.Block as IMethodBlock;
                bool forceDouble = methodBlock != null && methodBlock.__ForceDouble;
                // If creation fails, or the result is not an IOblaLioFeatureTrackBlockViewModel,
                // the tool block stays in blocks and is moved like any other.
                if (!blockFactory.TryCreateToolBlock(script, blockName, false, forceDouble, out var result, out var newBlock))
                    continue;
                var spvm = result as IOblaLioFeatureTrackBlockViewModel;
                if (spvm == null)
                    continue;
                spvm.Title = viewModel.BlockTitle;
                spvm.ImageKey = viewModel.ImageKey;
                blocks.Remove(viewModel);
                InsertBlockCommand.UndoThenExecuteCommand(spvm, newBlock, toItem, prepend, manager, true);
                spvm.SetComplete();
            }
            if (toolBlocks.Any<IOblaLioFeatureTrackToolBlockViewModel>())
            {
                toItem.OnStateChange(true);
            }
            // A move made only of tool block copies stops here, so nothing is written to
            // ReplayMoveAction.
            if (blocks.Count == 0)
            {
                return;
            }
            bool undo = false;
            // Undo work runs only if some block is not undone; when every block is undone, undo
            // stays false and the move goes straight to recording.
            if (blocks.Any((IFeatureTrackBlockViewModel b) => b.State != UndoState.Undone))
            {
                IFeatureTrackBlockViewModel firstActive = blocks.First((IFeatureTrackBlockViewModel b) => b.State != UndoState.Undone);
                IFeatureTrackBlockViewModel previousBlockFlattened = firstActive?.GetPreviousBlockFlattened(true, false);
                IFeatureTrackBlockViewModel featureTrackBlockViewModel = previousBlockFlattened;
                // When the first active block has no previous flattened block, the method returns
                // without recording or moving anything.
                if (featureTrackBlockViewModel == null)
                    return;

                undo = true;
                // Undoing both the source position and the target back to a common root is what
                // lets the move apply cleanly; undo is passed to the command as its undo
                // setting.
                InsertBlockCommand.UndoToRoot(featureTrackBlockViewModel, manager, true, featureTrackBlockViewModel == blocks.First<IFeatureTrackBlockViewModel>()?.Parent);
                // The target side passes the prepend flag last, while the source side passes
                // whether the previous block is the parent of the list's first block.
                InsertBlockCommand.UndoToRoot(toItem, manager, true, prepend);
            }
            // The recorded numbers are JournalId values, which ReplayMoveAction resolves back with
            // GetFromIndex on replay.
            ReplayMoveAction.Instance.Record(prepend, toItem.JournalId, blocks.Select(b => b.JournalId).ToArray());
            IFeatureTrackBlockContext featureTrackContext = Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext;
            MoveBlockCommand moveBlockCommand = new MoveBlockCommand(blocks, toItem, prepend, undo, manager, featureTrackContext);
            Session.Current.ExecuteCommand(moveBlockCommand);
        }
    }
}
