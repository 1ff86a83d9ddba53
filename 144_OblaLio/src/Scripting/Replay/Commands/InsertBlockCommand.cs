/*
 * A replayable command that inserts a block before or after a target block in the feature track,
 * after replayed state has been rolled back to that target. UndoThenExecuteCommand calls
 * UndoToRoot, reads the current feature-track context and runs a new command through the session.
 * Apply performs the insertion through an InsertBlockAction and then registers that action's redo
 * action with the undo manager.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Scripting.Replay.Commands
{
    public partial class InsertBlockCommand : ICommand, OblaLio.IReplayCommand
    {
        private readonly IFeatureTrackBlockViewModel _view;
        private readonly IBlockBase _block;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockContext _context;
        private readonly bool _clearStateOnUndo;
        private readonly bool _prepend;
        private readonly IFeatureTrackBlockViewModel _toItem;
        private readonly bool _expanded;

        public bool IsAborted => false;

        public string Name { get; }

        public InsertBlockCommand(IFeatureTrackBlockViewModel item, IBlockBase block, IFeatureTrackBlockViewModel toItem, bool prepend, IFeatureTrackManager manager, IFeatureTrackBlockContext context, bool clearStateOnUndo)
        {
            _view = item;
            _block = block;
            _toItem = toItem;
            _prepend = prepend;
            _manager = manager;
            _context = context;
            _clearStateOnUndo = clearStateOnUndo;
            // The undo name depends on the kind of view model, checked in this order: parameter
            // block, then variable block, then any other block. Each name is formatted with the
            // block id text.
            if (_view is IFeatureTrackParameterBlockViewModel)
            {
                Name = string.Format(Properties.Resources.BlockAddParameter1, _view.BlockIdText);
            }
            else if (_view is IFeatureTrackBlockVariableViewModel)
            {
                Name = string.Format(Properties.Resources.BlockAddExpression, _view.BlockIdText);
            }
            else
            {
                Name = string.Format(Properties.Resources.BlockAddBlock, _view.BlockIdText);
            }

            // The target stays collapsed while the command runs; Finally restores its state.
            _expanded = toItem.Expanded;
            toItem.Expanded = false;
        }

        /// <summary>
        /// As the six-argument form, keeping the model state on undo (as a file load inserts).
        /// </summary>
        public static void UndoThenExecuteCommand(IFeatureTrackBlockViewModel item,
          IBlockBase block, IFeatureTrackBlockViewModel toItem, bool prepend,
          IFeatureTrackManager manager)
        {
            UndoThenExecuteCommand(item, block, toItem, prepend, manager, false);
        }

        public static void UndoThenExecuteCommand(IFeatureTrackBlockViewModel item,
          IBlockBase block, IFeatureTrackBlockViewModel toItem, bool prepend,
          IFeatureTrackManager manager, bool clearStateOnUndo)
        {
            // Replay is rolled back with undoTemp false before the command is created and run, so
            // the insertion starts from the rolled-back state.
            UndoToRoot(toItem, manager, false, prepend);
            var context = Session.Current.ScriptingContext.FeatureTrackEnvironment
              .FeatureTrackContext;
            Session.Current.ExecuteCommand(new InsertBlockCommand(item, block,
              toItem, prepend, manager, context, clearStateOnUndo));
        }

        /// <summary>
        /// Walks down through last descendants until reaching one that returns none, then undoes
        /// from that block; with prepend true the walk is skipped and the root itself is used. For
        /// example, root A whose last descendant is B, where B returns none, undoes from B. Every
        /// recursive call passes prepend false.
        /// </summary>
        public static void UndoToRoot(IFeatureTrackBlockViewModel root,
          IFeatureTrackManager manager, bool undoTemp, bool prepend)
        {
            var lastDescendant = prepend ? null : 
              root.GetLastDescendant(true, false);
            if (lastDescendant != null)
            {
                UndoToRoot(lastDescendant, manager, undoTemp, false);
            }
            else
            {
                var state = root.State;
                // A posted block steps back to the previous block in flattened order. If there is
                // no previous block, nothing is undone.
                if (state == UndoState.Posted)
                {
                    root = root.GetPreviousBlockFlattened(true, false);
                    if (root == null)
                        return;
                }
                // Returns without undoing if the run manager is not an IReplayBlockExecutor, or if
                // the block gives no undo state or no next block.
                if (!(manager.RunManager is IReplayBlockExecutor runManager))
                    return;
                var undoState = (root as IFeatureTrackUpdateable)?.GetUndoState();
                var nextBlock = undoState?.NextBlock;
                if (nextBlock == null)
                    return;
                runManager.Undo(nextBlock, undoTemp);
            }
        }

        public void Apply()
        {
            var action = new InsertBlockAction(_view, _block, _toItem, _prepend,
              _manager, _context, true, _clearStateOnUndo);
            action.Apply();
            // The redo action is added only after Apply returns, so an insertion that throws adds
            // nothing to the undo stack.
            UndoManagerBase.Instance.AddUndoAction(action.GetRedoAction());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
            _toItem.Expanded = _expanded;
        }

        public void Prepare()
        {
        }
    }
}
