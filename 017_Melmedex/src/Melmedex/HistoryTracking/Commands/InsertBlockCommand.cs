/*
 * Inserts a block into a feature track as one undoable command, after first undoing the replay
 * executor back to the insertion point. The static UndoThenExecuteCommand overloads save the
 * active view's projection and call UndoToRoot. They then build the command with the scripting
 * session's active context, run it through Session.Current.ExecuteCommand and put the projection
 * back when the journal version allows it. Apply does the insertion through InsertBlockAction and
 * records each redo action with UndoManagerBase. The constructor collapses the target item, and
 * Finally restores its expanded flag.
 */
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using System.Linq;
using System.Windows.Input;

namespace Melmedex.HistoryTracking.Commands
{
    public class InsertBlockCommand : OblaLio.Commands.ICommand, OblaLio.IReplayCommand, ISkipDCMSolveCommand
    {
        private readonly IFeatureTrackBlockViewModel _view;

        private readonly IBlockBase _block;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockContext _context;
        private readonly bool _clearStateOnUndo;

        private readonly bool _prepend;
        /// <summary>
        /// Apply can move this to the previous block, so _originalToItem keeps the constructor's
        /// target for Finally to restore expansion on the right item.
        /// </summary>
        private IFeatureTrackBlockViewModel _toItem;
        private readonly IFeatureTrackBlockViewModel _originalToItem;
        private readonly bool _expanded;

        public InsertBlockCommand(IFeatureTrackBlockViewModel item, IBlockBase block, IFeatureTrackBlockViewModel toItem, bool prepend, IFeatureTrackManager manager, IFeatureTrackBlockContext context, bool clearStateOnUndo)
        {
            _view = item;
            _block = block;
            _toItem = toItem;
            _originalToItem = toItem;
            _prepend = prepend;
            _manager = manager;
            _context = context;
            _clearStateOnUndo = clearStateOnUndo;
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

            // The target stays collapsed while the command runs; Finally puts back the saved flag
            // whether or not the command succeeded.
            _expanded = toItem.Expanded;
            toItem.Expanded = false;
        }

        public bool IsAborted
        {
            get
            {
                return false;
            }
        }

        public string Name { get; }

        public static void UndoThenExecuteCommand(IFeatureTrackBlockViewModel item, 
            IBlockBase block, 
            IFeatureTrackBlockViewModel toItem, 
            bool prepend, 
            IFeatureTrackManager manager, 
            bool clearStateOnUndo,
            out IFeatureTrackUpdateable simulationBlock)
        {
            var vm = InteractionWindow.ActiveWindow as IHostWindow;
            // The projection is read before anything is undone or inserted, so the view can be
            // returned to it afterwards.
            var projection = vm.ActiveView.Projection;
            UndoToRoot(toItem, manager, false, prepend);
            var scriptingContext = Session.Current.ScriptingContext;
            var context = scriptingContext.ActiveContext;
            var insertBlockCommand = new InsertBlockCommand(item, block, toItem, prepend, manager, context, clearStateOnUndo);
            Session.Current.ExecuteCommand(insertBlockCommand);
            // The projection is restored only when the journal's feature-track version is above 4;
            // at 4 or below the view keeps whatever projection the insert left.
            if(scriptingContext.JournalFeatureTrackVersion > 4)
            {
                vm.ActiveView.Projection = projection;
            }
            // This is the simulation block that Apply made active, or null when Apply did not set
            // one.
            simulationBlock = insertBlockCommand.ActiveSimulation;
        }

        /// <summary>
        /// As the six-argument form, keeping the model state on undo (as 144's InsertBlockCommand's five-argument
        /// form does).
        /// </summary>
        public static void UndoThenExecuteCommand(IFeatureTrackBlockViewModel item, IBlockBase block, IFeatureTrackBlockViewModel toItem, bool prepend, IFeatureTrackManager manager)
        {
            UndoThenExecuteCommand(item, block, toItem, prepend, manager, false);
        }

        public static void UndoThenExecuteCommand(IFeatureTrackBlockViewModel item, IBlockBase block, IFeatureTrackBlockViewModel toItem, bool prepend, IFeatureTrackManager manager, 
            bool clearStateOnUndo)
        {
            var vm = InteractionWindow.ActiveWindow as IHostWindow;
            var projection = vm.ActiveView.Projection;
            UndoToRoot(toItem, manager, false, prepend);
            var scriptingContext = Session.Current.ScriptingContext;
            var context = scriptingContext.ActiveContext;
            var command = new InsertBlockCommand(item, block, toItem, prepend, manager, context, clearStateOnUndo);
            Session.Current.ExecuteCommand(command);
            if (scriptingContext.JournalFeatureTrackVersion > 4)
            {
                vm.ActiveView.Projection = projection;
            }
        }

        /// <summary>
        /// Undoes the replay executor to the point where a new block is placed relative to root.
        /// When appending, it moves to root's last descendant first. A root in Redo state is
        /// swapped for the previous flattened block. It returns without undoing when there is no
        /// such block, when the run manager is not an IReplayBlockExecutor, when root is not
        /// updateable or when root has no undo state.
        /// </summary>
        public static void UndoToRoot(
            IFeatureTrackBlockViewModel root, 
            IFeatureTrackManager manager, 
            bool undoTemp,
            bool prepend)
        {
            if (!prepend)
            {
                var lastItem = root.GetLastDescendant(true, false);
                if (lastItem != null)
                {
                    // The recursion passes prepend as false, so it keeps descending until
                    // GetLastDescendant returns null, and the undo then happens at the deepest
                    // last item.
                    UndoToRoot(lastItem, manager, undoTemp, false);
                    return;

                }
            }

            if (root.State == UndoState.Redo)
            {
                root = root.GetPreviousBlockFlattened(true, false);
                if (root == null)
                {
                    return;
                }
            }

            if (!(manager.RunManager is IReplayBlockExecutor runManager))
            {
                return;
            }

            if (!(root is IFeatureTrackUpdateable updatable))
            {
                return;
            }

            var simulationState = updatable.GetUndoState();
            if (simulationState == null)
            {
                return;
            }

            // Only the undo state's NextBlock is handed to the executor; a null NextBlock means
            // nothing is undone.
            var simulationStep = simulationState.NextBlock;
            if(simulationStep != null)
            {
                runManager.Undo(simulationStep, undoTemp);
            }
        }

        public IFeatureTrackUpdateable ActiveSimulation { get; private set; }

        public void Apply()
        {
            // Reset on each Apply so the value reflects only this run.
            ActiveSimulation = null;
            // Appending directly after the manager's active simulation block clears that block's
            // model state and retargets the insert to the block before it. The simulation block is
            // then reported as the active simulation.
            if (_toItem is IFeatureTrackSimulationBlockViewModel simItem && _manager.ActiveBlock == _toItem && !_prepend)
            {
                simItem.GetUndoState().ClearModelState(true);
                _toItem = _toItem.PreviousBlock;
                ActiveSimulation = simItem;
            }

            // InsertBlockAction does the actual insertion; its redo action goes onto the undo
            // stack so the insert can be undone.
            var command = new InsertBlockAction(_view, _block, _toItem, _prepend, _manager, _context, true, _clearStateOnUndo);
            command.Apply();
            UndoManagerBase.Instance.AddUndoAction(command.GetRedoAction());
            // A temporary block must be followed by a simulation block. If none exists among its
            // forward items, one is created, inserted after it and made the active simulation.
            // SimStateChanged is set for temporary blocks either way.
            if (_view.Temp)
            {
                var forwardItems = _view.GetForwardFlattened(true, false, false);
                if (!forwardItems.Any(b => b is IFeatureTrackSimulationBlockViewModel)
                    && _context.BlockFactory.TryCreateSimulationBlock("Simulation", out var newTempBlockViewModel, out var newTempBlock))
                {
                    command = new InsertBlockAction(newTempBlockViewModel as IFeatureTrackBlockViewModel, newTempBlock, _view, false, _manager, _context, true, _clearStateOnUndo);
                    command.Apply();
                    UndoManagerBase.Instance.AddUndoAction(command.GetRedoAction());
                    ActiveSimulation = newTempBlockViewModel as IFeatureTrackSimulationBlockViewModel;
                }
                _manager.SimStateChanged = true;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
            _originalToItem.Expanded = _expanded;
        }

        public void Prepare()
        {
        }

    }
}
