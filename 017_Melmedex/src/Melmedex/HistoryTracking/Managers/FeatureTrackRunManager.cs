/*
 * Regenerates and replays a chain of feature-track blocks against the model, and walks their undo
 * states backward and forward. RunLikeScript runs every block from the start block through
 * ExecuteNextScript. Regenerate saves the view and regeneration flag and calls DoRegenerate.
 * DoRegenerate either reloads from the start block, or rolls undo states back through
 * PrepareRegenerate and replays with ExecuteNext up to _runToBlock. Undo and Redo wrap the
 * recursive DoUndo and DoRedo in a roll of the session. Requests recorded by SetRunFromBlock and
 * SetUpdateTool sit in fields until DoRegenerate and ExecuteNext act on them and clear them.
 */
using Melmedex.HistoryTracking.Properties;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Api.V18.Scripting;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using RollDirection = OblaLio.UserInterface.RollDirection;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// Keeps run state in fields shared across calls, so one instance serves one feature-track
    /// manager, and a run or regeneration must not overlap another on the same instance.
    /// </summary>
    public class FeatureTrackRunManager : Tracking.Managers.IOblaLioReplayRunManager
    {
        /// <summary>
        /// The manager cast from the constructor argument; every block lookup, refresh, load and
        /// context resolution goes through it.
        /// </summary>
        private readonly IOblaLioFeatureTrackManager _manager;

        /// <summary>
        /// The block to run regeneration to
        /// </summary>
        private IFeatureTrackBlockViewModel _runToBlock;

        /// <summary>
        /// Redo from the selected block
        /// </summary>
        private IBlockBase _runFromBlock;

        /// <summary>
        /// Undo the selected block
        /// </summary>
        private bool _runFromBlockUndo;

        /// <summary>
        /// The next update of this <see cref="_updateToolBlock"/> is going to change the enable condition
        /// </summary>
        private IBlockBase _updateToolBlock;

        /// <summary>
        /// The function to get the change about the enable condition
        /// </summary>
        private Func<bool> _doUpdate;

        /// <summary>
        /// The update progress bar
        /// </summary>
        private ProgressTrackerTask _trackingTask;

        /// <summary>
        /// Task states count
        /// </summary>
        private int _trackingCount;

        /// <summary>
        /// A block executed
        /// </summary>
        private bool _blockExecuted;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="manager">The feature track manager view model</param>
        public FeatureTrackRunManager(IFeatureTrackManager manager)
        {
            _manager = manager as IOblaLioFeatureTrackManager;
            // The handler sets the flag for any block the environment runs, whichever method
            // started the run.
            _manager.ScriptEnvironment.BlockExecuted += (sender, result) => _blockExecuted = true;
        }

        /// <inheritdoc />
        public FeatureTrackDebuggerState State { get; set; }

        /// <inheritdoc />
        public bool IsRunning { get; private set; }

        /// <inheritdoc />
        public void SetRunFromBlock(IBlockBase block, bool undo)
        {
            // Only stored; DoRegenerate handles it after its next regeneration.
            _runFromBlock = block;
            _runFromBlockUndo = undo;
        }

        /// <inheritdoc />
        public void SetUpdateTool(IBlockBase block, Func<bool> update, int loopCount)
        {
            _updateToolBlock = block;
            _doUpdate = update;
            // Requires a progress task from the current run; the new total is the run's base count
            // plus loopCount, not the previous total plus loopCount.
            _trackingTask.SetStepCount(_trackingCount + loopCount);
        }

        /// <inheritdoc />
        public void LogStart(string name)
        {
            // Outside a run the task is null or already disposed, so the log entry is dropped
            // without error.
            if (_trackingTask != null && !_trackingTask.IsDisposed)
            {
                _trackingTask.Step(name);
                // Each logged step also forces the progress popup to show.
                ProgressTracker.Instance.SetShowPopup(true);
            }
        }

        /// <inheritdoc />
        public void Redo(IFeatureTrackUpdateable block)
        {
            // Blocks that are not view models are ignored.
            var ftBlock = block as IFeatureTrackBlockViewModel;
            if (ftBlock == null)
                return;
            // An unloaded block starts a load instead of a redo, so the caller has to ask again
            // once loading is done.
            if (!ftBlock.Loaded)
            {
                _manager.LoadStart();
                return;
            }

            // Redo runs only when a model step exists and is not currently undoable; with no step,
            // nothing happens.
            var step = block.GetUndoState()?.ModelStep;
            if (step != null && !step.Undoable)
            {
                // The forward roll prepares an undo branch, then DoRedo reapplies this block and
                // any earlier blocks that are not applied.
                Session.Current.RollFeatureTrackAction(RollDirection.Forward, () =>
                {
                    UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                    DoRedo(block);
                });
                _manager.Refresh(false);
            }
        }

        /// <inheritdoc />
        public bool RunLikeScript()
        {
            _runToBlock = null;
            bool ok;
            // Size of the start block's flattened forward sequence, used only as the progress step
            // count.
            var count = _manager.StartBlock.GetForwardFlattened().Count();
            using (Session.Current.SuspendGraphics())
            {
                // A single-block run creates no progress task, so _trackingTask keeps whatever
                // value it had before.
                if (count > 1)
                {
                    _trackingTask = new ProgressTrackerTask(Resources.BlockRecordRun, count,
                        ProgressTrackerTask.Options.PopupNoDelay);
                    _trackingCount = count;
                    _trackingTask.SetStepCount(count);
                }

                using (new SetCursor(Cursors.WaitCursor, false))
                {
                    try
                    {
                        Session.Current.OnBeginInterruptibleOperation(EventArgs.Empty);
                        IsRunning = true;
                        // Merge mode stays forced for the whole walk and is reset in the finally
                        // block.
                        UndoManagerBase.Instance.ForceMergeMode = true;
                        ok = ExecuteNextScript(_manager.StartBlock);
                    }
                    catch (Exception)
                    {
                        ok = false;
                    }
                    finally
                    {
                        // Cleanup runs on success and on failure: the task is disposed, the
                        // running flags are reset and merge mode is turned off.
                        _trackingTask?.Dispose();
                        IsRunning = false;
                        Session.Current.OnEndInterruptibleOperation(EventArgs.Empty);
                        UndoManagerBase.Instance.ForceMergeMode = false;
                        // After the walk, a command named "Run Feature Tracks" adds the default
                        // null undo action.
                        Session.Current.ExecuteCommand("Run Feature Tracks", new Task(() =>
                        {
                            Session.Current.AddUndoAction(NullUndoAction.Default);
                        }));
                    }
                }
            }

            return ok;
        }

        /// <inheritdoc />
        public void Regenerate(IFeatureTrackUpdateable block, bool replay, bool undoSketch = true, bool checkExpanded = true)
        {
            _blockExecuted = false;

            // With the Disco helper flag and background tracking, the target becomes the last
            // block of its forward sequence; a non-view-model block or an empty sequence keeps the
            // original block.
            if(ApplicationHelper.Instance.IsDisco && Session.Current.ScriptingContext.FeatureTrackEnvironment.TrackingState == FeatureTrackTrackingState.Background)
                block = (block as IFeatureTrackBlockViewModel)?.GetForwardFlattened().LastOrDefault() as IFeatureTrackUpdateable ?? block;

            // The previous flag value is saved and restored in finally, because DoRegenerate can
            // call Regenerate again and the inner call must not clear the outer flag.
            var blockIsRegenerating = Session.Current.ScriptingContext.IsFeatureTrackRegenerating;
            Session.Current.ScriptingContext.IsFeatureTrackRegenerating = true;
            try
            {
                // The camera projection is saved here and put back at the end of the try, so a
                // regeneration that returns normally leaves the view where it was.
                var viewPosition = InteractionWindow.ActiveWindow.ActiveView.Projection;

                _manager.ScriptEnvironment.LoadScriptObjects();

                // An active simulation block without errors has its pending temp and step taken
                // and cleared. It is then completed with them, or with empty placeholder steps, so
                // its work counts as a finished run before regeneration.
                if (_manager.ActiveBlock is IFeatureTrackSimulationBlockViewModel activedBlock
                    && !activedBlock.HasError)
                {
                    ScriptGeneratorManager.Instance.RecordState(_manager.ScriptEnvironment.ApiVersion);

                    var undoState = activedBlock.GetUndoState();
                    var prev = undoState.ModelTemp;
                    var red = undoState.ModelStep;
                    undoState.ClearModelState(true);
                    activedBlock.OnRunComplete(prev ?? new EmptyFeatureTrackUndoStep(true), red ?? new EmptyFeatureTrackUndoStep(true), true);
                }

                if (block is IFeatureTrackBlockViewModel block1)
                {
                    // A block inside a locked group is retargeted to the group's last updateable
                    // child, or to the group itself, so the group regenerates as one unit.
                    if (block1.GetTop() is IOblaLioGroupBlockViewModel top
                        && top.IsLocked)
                    {
                        block = top.Children.OfType<IFeatureTrackUpdateable>().LastOrDefault() ?? top;
                    }
                }
                DoRegenerate(block, replay, undoSketch, checkExpanded);
                ClearBlockPropertyCache();

                InteractionWindow.ActiveWindow.ActiveView.Projection = viewPosition;
            }
            finally
            {
                Session.Current.ScriptingContext.IsFeatureTrackRegenerating = blockIsRegenerating;
                // Scripting is turned back on only when the active tool is not a script tool.
                Session.Current.ScriptingContext.Enabled = !(InteractionWindow.ActiveWindow?.ActiveTool is IScriptTool);

                if (_blockExecuted)
                {
                    // Only when some block actually ran does the world get updated inside a named
                    // command. Success is then reported only for a view model with no pending
                    // regeneration, no error message and the Normal state.
                    Session.Current.StartCommand("Update", false, false, false);
                    Session.Current.UpdateWorldInCommand(InteractionWindow.ActiveWindow.Document);
                    Session.Current.EndCommand(true);

                    var isRegenerateSuccess = block is IOblaLioFeatureTrackBlockViewModel viewModel
                                              && !viewModel.RegenerateRequired
                                              && string.IsNullOrEmpty(viewModel.ErrorMessage)
                                              && viewModel.State == UndoState.Normal;
                    Session.Current.ScriptingContext.OnFeatureTrackRegenerateComplete(isRegenerateSuccess);
                }
            }
        }

        /// <summary>
        /// Do regenerate
        /// </summary>
        /// <param name="block">The selected block</param>
        /// <param name="replay">Replay the others or not</param>
        /// <param name="undoSketch">Whether to undo sketching or not</param>
        /// <param name="checkExpanded">Whether to check entire block</param>
        private void DoRegenerate(IFeatureTrackUpdateable block, bool replay, bool undoSketch = true, bool checkExpanded = true)
        {
            IFeatureTrackUpdateable hidden = null;
            if (block is IOblaLioFeatureTrackBlockViewModel blockViewModel)
            {
                // The latest block, searching backward, that still needs regeneration.
                hidden = blockViewModel.GetBackwardFlattened(true, false, true)
                    .LastOrDefault(b => b.RegenerateRequired) as IFeatureTrackUpdateable;
                // A pending block inside a sketch, other than the sketch's dimension block, makes
                // the whole sketch undo, including its previous temp step. Every block in the
                // sketch then has its model state cleared, and the camera is restored afterward.
                if (hidden is IOblaLioFeatureTrackBlockViewModel vm
                    && vm.Parent is IFeatureTrackSketchBlockViewModel sketch
                    && sketch.DimensionBlock != hidden)
                {
                    var proj = InteractionWindow.ActiveWindow.ActiveView.Projection;
                    Undo(sketch, true);
                    foreach (var child in sketch.GetForwardFlattened(true, false, true))
                    {
                        (child as IFeatureTrackUpdateable)?.GetUndoState()?.ClearModelState(false);
                    }

                    _manager.Refresh(false);
                    InteractionWindow.ActiveWindow.ActiveView.Projection = proj;
                }
            }


            using (Session.Current.SuspendGraphics())
            {
                // `&&` binds tighter than `||`, so there are three reasons to reload from the
                // start: the start block needs regeneration, the pending (or target) block is not
                // loaded, or the target is a simulation whose nearest visible predecessor is not
                // loaded.
                if (_manager.StartBlock.RegenerateRequired
                    || (hidden ?? block) is IOblaLioFeatureTrackBlockViewModel hiddenViewModel && !hiddenViewModel.Loaded
                    || block is IFeatureTrackSimulationBlockViewModel simulationBlock
                    && !simulationBlock.GetBackwardFlattened(true, false, false).First(b => !b.Hidden).Loaded)
                {
                    //reload and run from the start block
                    foreach (var child in _manager.StartBlock.GetForwardFlattened(false, false, true))
                    {
                        (child as IFeatureTrackUpdateable)?.GetUndoState()?.ClearModelState(true);
                    }

                    // The start block runs as the script string "<block name>.__Run()" from
                    // GetRunScript.
                    var startBlock = _manager.StartBlock as IFeatureTrackUpdateable;
                    var startResult = Session.Current.ScriptingContext.FeatureTrackEnvironment.RunBlock(startBlock,
                        GetRunScript(startBlock), _manager.StartBlock.Title);
                    // A failed start run purges the feature-track undo manager.
                    if (startResult != null && startResult.HasError)
                    {
                        UndoManagerBase.Instance.FeatureTrackPurgeUndoManger();
                    }

                    // After the reload, every block counts as loaded, and every block except the
                    // start block has its model state cleared.
                    foreach (var child in _manager.StartBlock.GetForwardFlattened(false, false, true))
                    {
                        child.Loaded = true;
                        if (child != _manager.StartBlock
                            && child is IOblaLioFeatureTrackBlockViewModel loadedViewModel)
                        {
                            loadedViewModel.GetUndoState().ClearModelState(true);
                        }
                    }

                    FeatureTrackFileManager.RunAfterLoadInitialFile(_manager);
                    // The reload ends the work when the start run failed, the debugger is not in
                    // Continue, or the target is the start block. Otherwise Regenerate is called
                    // again with the same replay flag, while undoSketch and checkExpanded go back
                    // to their defaults.
                    if (startResult == null || startResult.HasError
                        || State != FeatureTrackDebuggerState.Continue
                        || block == _manager.StartBlock)
                    {
                        _manager.Refresh(false);
                        return;
                    }

                    Regenerate(block, replay);
                    return;
                }

                if (_manager.StartBlock.HasError)
                {
                    return;
                }

                if (!(block is IFeatureTrackBlockViewModel viewModel))
                {
                    return;
                }
                // Loading is started when the target, or a simulation target's previous block, is
                // not loaded; the start block's error state is checked again afterward because
                // loading can set it.
                if (!viewModel.Loaded
                    || (viewModel is IFeatureTrackSimulationBlockViewModel
                    && !viewModel.PreviousBlock.Loaded))
                {
                    _manager.LoadStart();
                }
                if (_manager.StartBlock.HasError)
                {
                    return;
                }

                //check the block to execute
                if (!block.Complete)
                {
                    return;
                }

                //expand the internal block
                if (checkExpanded 
                    && (viewModel.Children?.Any() ?? false)
                    && !(viewModel is IOblaLioFeatureTrackToolBlockViewModel)
                    && !viewModel.Expanded)
                {
                    block = viewModel.GetLastDescendant() as IFeatureTrackUpdateable;
                }
                if (block == null)
                {
                    return;
                }

                //check the update state
                var undoState = block.GetUndoState();

                // A block whose step is applied and undoable and that needs no regeneration is
                // already up to date.
                if (undoState.ModelStep != null && !undoState.RegenerateRequired
                    && undoState.ModelStep.Undoable)
                {
                    return;
                }

                var projectionCache = InteractionWindow.ActiveWindow.ActiveView.Projection;

                //rolling
                IFeatureTrackUndoState firstState = null;
                // PrepareRegenerate runs inside a rolling action and returns the undo state from
                // which replay starts, or null when there is nothing to replay.
                Session.Current.RollFeatureTrackAction(RollDirection.Rolling, () =>
                {
                    firstState = PrepareRegenerate(block);
                });
                // The camera is restored only for journal versions above 4.
                if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 4)
                {
                    InteractionWindow.ActiveWindow.ActiveView.Projection = projectionCache;
                }

                //run script from the first executable block after rolling
                undoState = block.GetUndoState();
                // The state is read again after rolling. Without a start state, without pending
                // regeneration, or with replay false, the method only refreshes and stops.
                if (firstState == null || undoState == null || !undoState.RegenerateRequired
                    || !replay)
                {
                    _manager.Refresh(true);
                    return;
                }

                _runToBlock = block as IFeatureTrackBlockViewModel;
                //modify the block to run
                if (checkExpanded)
                {
                    // For a collapsed container, the stop point becomes the block just before the
                    // container's next block in flattened order, or its last descendant when it
                    // has no next block.
                    if ((_runToBlock?.Children?.Any() ?? false)
                        && !_runToBlock.Expanded)
                    {
                        _runToBlock = _runToBlock.NextBlock?.GetPreviousBlockFlattened() ?? _runToBlock.GetLastDescendant();
                    }
                }

                // Set to Continue so that the stop checks in ExecuteNext let the replay advance.
                State = FeatureTrackDebuggerState.Continue;

                //remove temp state
                var state1 = firstState.NextBlock?.GetUndoState();
                while (state1 != null)
                {
                    if (state1.ModelStep != null)
                    {
                        state1.ClearModelState(false);
                    }
                    state1 = state1.NextBlock?.GetUndoState();
                }

                var rollStart = firstState.Block as IFeatureTrackBlockViewModel;
                //calculate runtime block count
                var count = 0;
                foreach (var moveNext in rollStart.GetForwardFlattened())
                {
                    count++;
                    if (moveNext == _runToBlock)
                    {
                        break;
                    }
                }

                // Any exception during replay is swallowed and only clears the stop point; the
                // progress task is disposed and set to null in every case.
                try
                {
                    if (count > 1)
                    {
                        _trackingTask = new ProgressTrackerTask(Resources.BlockRecordRun, count,
                            ProgressTrackerTask.Options.PopupNoDelay);
                        _trackingCount = count;
                        _trackingTask.SetStepCount(count);
                    }

                    using (new SetCursor(Cursors.WaitCursor, false))
                    {
                        try
                        {
                            Session.Current.OnBeginInterruptibleOperation(EventArgs.Empty);
                            IsRunning = true;

                            //update parameter
                            var parameterError = false;
                            // Every parameter block that needs an update is run again, and the
                            // loop keeps running the rest after a failure. One failure is enough
                            // to skip the replay, while the finally block still runs.
                            foreach (var moveNext in _manager.StartParameter.GetForwardFlattened())
                            {
                                if ((moveNext as IFeatureTrackUpdateable)?.Block is IParameterBlock parameterBlock
                                    && parameterBlock.__UpdateRequired)
                                {
                                    parameterError = parameterError || !parameterBlock.__Run().Success;
                                }
                            }

                            if (parameterError)
                            {
                                return;
                            }

                            // Replay starts at the first executable block chosen by
                            // PrepareRegenerate.
                            ExecuteNext(firstState.Block as IFeatureTrackBlockViewModel);
                        }
                        finally
                        {
                            IsRunning = false;
                            Session.Current.OnEndInterruptibleOperation(EventArgs.Empty);
                            // The selection is cleared for journal versions above 4, and the
                            // selection tool is set for versions above 3.
                            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 4)
                            {
                                InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().Selection = new List<IEvaluation>();
                            }
                            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 3)
                            {
                                Session.Current.ScriptingContext.SetSelectionTool();
                            }
                        }
                    }
                }
                catch
                {
                    _runToBlock = null;
                }
                finally
                {
                    _trackingTask?.Dispose();
                    _trackingTask = null;
                }
            }

            // Reached after the replay or when no replay was needed; the early returns above skip
            // this refresh, the sketch cleanup and the pending request.
            _manager.Refresh();

            // Decrement Undo for all unused Sketch pervious(prune) Blocks.
            if (_manager.IsSketching)
            {
                // While sketching, the sketch of the active block (its parent, or the block
                // itself) is undone when undoSketch is set or any block has an error. That block
                // and every later one then have their model state cleared.
                if (undoSketch || _manager.StartBlock.GetForwardFlattened().Any(b => b.HasError))
                {
                    var sketchBlock = _manager.ActiveBlock?.Parent as IFeatureTrackSketchBlockViewModel
                                      ?? _manager.ActiveBlock as IFeatureTrackSketchBlockViewModel;
                    if (sketchBlock != null)
                    {
                        var next = sketchBlock as IFeatureTrackUpdateable;
                        Undo(next);
                        var undoState = next?.GetUndoState();
                        while (undoState != null)
                        {
                            undoState.ClearModelState(false);
                            undoState = undoState.NextBlock?.GetUndoState();
                        }
                    }
                    Session.Current.ScriptingContext.FeatureTrackViewModel.RefreshEnabled();
                }
            }

            // Always execute Debugger Undo/Redo last. Last Debugger undo flow is able to fix UndoHandle state.
            if (_runFromBlock == null)
            {
                return;
            }

            // Undo to run
            if (_runFromBlockUndo)
            {
                InteractionWindow.ActiveWindow.ActiveView.UpdateDisplays();
                // The stored block is found again through its script moniker in the manager's
                // context; when it no longer resolves, the request is dropped.
                if(!(_runFromBlock.__ScriptMoniker.GetBlockMoniker().Resolve(_manager.Context) is IFeatureTrackUpdateable vm))
                {
                    _runFromBlock = null;
                    return;
                }

                Undo(vm, false);
                vm.GetUndoState().ClearModelState(true);
                _runFromBlock = null;
                Regenerate(block, true);
            }

            // Redo to run
            if (_runFromBlock == null || _runFromBlockUndo)
            {
                return;
            }
            if (!(_runFromBlock.__ScriptMoniker.GetBlockMoniker().Resolve(_manager.Context) is IFeatureTrackUpdateable nextVm))
            {
                _runFromBlock = null;
                return;
            }

            // Clearing the model state marks the block for regeneration; the request is then
            // cleared and Regenerate replays up to the original target.
            nextVm.GetUndoState().ClearModelState(true);
            _runFromBlock = null;
            Regenerate(block, true);
        }

        /// <summary>
        /// Clear block property caches
        /// </summary>
        private void ClearBlockPropertyCache()
        {
            // Clears the cached properties of every read-only script block in the start block's
            // flattened sequence, so values read after regeneration are current.
            foreach (var moveable in _manager.StartBlock.GetForwardFlattened(false))
            {
                if(moveable is IFeatureTrackUpdateable updateable 
                   && updateable.Block is IReadonlyScriptBlock block)
                {
                    block.__ClearPropertyCache();
                }
            }
        }

        /// <inheritdoc />
        public void Undo(IFeatureTrackUpdateable block, bool includingPreviousTemp = false)
        {
            var viewBlock = block as IFeatureTrackBlockViewModel;
            if (viewBlock == null)
                return;

            // An unloaded block starts a load instead of an undo.
            if (!viewBlock.Loaded)
            {
                _manager.LoadStart();
                return;
            }

            var state1 = block.GetUndoState();
            var step = state1?.ModelStep;

            // When the block has no applied step, only its temp step may be undone, and only when
            // includingPreviousTemp is set and that temp step is undoable.
            if (state1 == null || step == null || !step.Undoable)
            {
                if (includingPreviousTemp)
                {
                    if (state1?.ModelTemp != null && state1.ModelTemp.Undoable)
                    {
                        Session.Current.RollFeatureTrackAction(RollDirection.Backward, () =>
                        {
                            UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                            UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep>() { state1.ModelTemp });
                        });
                    }
                }
                return;
            }

            // The active simulation's state is recorded before the undo, except while rolling or
            // when the simulation has an error.
            if (_manager.ActiveBlock is IFeatureTrackSimulationBlockViewModel simulationViewModel
                && !UndoManagerBase.Instance.IsRolling
                && !simulationViewModel.HasError)
            {
                ScriptGeneratorManager.Instance.RecordState(_manager.ScriptEnvironment.ApiVersion);
            }

            // The backward roll prepares a branch, then DoUndo undoes this block and everything
            // after it.
            Session.Current.RollFeatureTrackAction(RollDirection.Backward, () =>
            {
                UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                DoUndo(block, includingPreviousTemp);
            });
            _manager.Refresh(false);
        }

        /// <inheritdoc />
        public void UndoNext(IFeatureTrackUpdateable block)
        {
            // Undoes the block that follows; a null block or missing state passes null, and Undo
            // then returns at its cast check.
            Undo(block?.GetUndoState()?.NextBlock);
        }

        /// <summary>
        /// Do redo
        /// </summary>
        /// <param name="block"></param>
        private void DoRedo(IFeatureTrackUpdateable block)
        {
            // The recursion stops at a null block and at the start block, so the start block is
            // never redone here.
            if (block == null)
                return;

            if (block is IStartBlockViewModel)
                return;

            var state = block.GetUndoState();
            // A block whose step is already applied stops the backward walk. Redo therefore starts
            // after the latest applied block and then goes forward, because predecessors are
            // redone before this block.
            if (state?.ModelStep != null && state.ModelStep.Undoable)
                return;

            if (state?.PreviousBlock != null)
            {
                DoRedo(state.PreviousBlock);
            }

            if (state?.ModelStep == null)
                return;

            // PrepareRedo is given a callback that undoes the steps it passes in through the undo
            // manager before the redo.
            state.PrepareRedo(steps =>
            {
                UndoManagerBase.Instance.FeatureTrackUndo(steps);
            });
            // The state is read again through its block, because the preparation step can change
            // it.
            state = state.Block?.GetUndoState();
            if (state == null)
                return;

            // A temp step that is missing or still applied leaves only the model step to redo;
            // otherwise the temp step and the model step are redone together in that order.
            if (state.ModelTemp == null || state.ModelTemp.Undoable)
            {
                UndoManagerBase.Instance.FeatureTrackRedo(new List<IFeatureTrackUndoStep>() { state.ModelStep });
            }
            else
            {
                UndoManagerBase.Instance.FeatureTrackRedo(new List<IFeatureTrackUndoStep>() { state.ModelTemp, state.ModelStep });
            }
        }

        /// <summary>
        /// Do undo
        /// </summary>
        /// <param name="block"></param>
        private void DoUndo(IFeatureTrackUpdateable block, bool includePreviousTemp = false)
        {
            if (block == null)
                return;

            var state = block.GetUndoState();
            // Later blocks are undone first, through the NextBlock recursion, so undo runs from
            // the last block back to this one; that recursion never includes the previous temp.
            if (state?.ModelStep != null && state.ModelStep.Undoable)
            {
                if (state.NextBlock != null)
                {
                    DoUndo(state.NextBlock);
                }

                // The start block lets its followers be undone but keeps its own step.
                if (block is IStartBlockViewModel)
                {
                    return;
                }

                // An applied temp step is undone together with the model step; otherwise the model
                // step is undone alone.
                if (state.ModelTemp == null || !state.ModelTemp.Undoable)
                {
                    UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep>() { state.ModelStep });
                }
                else
                {
                    UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep>() { state.ModelTemp, state.ModelStep });
                }
            }

            if (!includePreviousTemp)
                return;

            // The state is read again after the undo before the optional undo of the previous temp
            // step.
            state = block.GetUndoState();
            if (state?.ModelTemp != null && state.ModelTemp.Undoable)
            {
                UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep>() { state.ModelTemp });
            }
        }

        /// <summary>
        /// The first time to execute
        /// </summary>
        /// <param name="current"></param>
        private bool ExecuteNextScript(IFeatureTrackBlockViewModel current)
        {
            // The current block is marked complete with empty steps, inside a command named
            // "Update Feature Tracking", and then refreshed.
            Session.Current.ExecuteCommand("Update Feature Tracking", new Task(() =>
            {
                (current as IFeatureTrackUpdateable)?.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), false);
                current?.Refresh(false);
            }));

            // The next block is the first element of the current block's forward sequence; an
            // empty sequence ends the walk with success.
            var next = NextExecuteScript(current);
            if (next == null)
                return true;

            if (Session.Current.Interrupted)
            {
                return false;
            }

            // A block in the Error state makes the method run again with the same current block.
            if (next.State == UndoState.Error)
            {
                return ExecuteNextScript(current);
            }

            // The walk ends with true when the next block is the current block itself.
            if (next == current)
                return true;

            if (!(next is IFeatureTrackUpdateable moveNext))
            {
                return false;
            }

            if (moveNext.Block is IExecutableBlock moveNextBlock)
            {
                // Expression blocks other than method blocks run their own __Run; any other
                // executable block runs through the environment as a script. Failure, a block
                // error, a debugger state other than Continue, or reaching the stop block each end
                // the walk with true.
                if (moveNextBlock is IExpressionBlock expressionBlock
                    && (!(expressionBlock is IMethodBlock)))
                {
                    var result = expressionBlock.__Run();
                    if (result == null || !result.Success || next.HasError
                        || State != FeatureTrackDebuggerState.Continue
                        || next == _runToBlock)
                    {
                        return true;
                    }
                }
                else
                {
                    var result = Session.Current.ScriptingContext.FeatureTrackEnvironment.RunBlock(moveNext, GetRunScript(moveNext.Block), next.Title);
                    if (result == null || result.HasError || next.HasError || State != FeatureTrackDebuggerState.Continue
                        || next == _runToBlock)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return false;
            }

            // Recursion moves the walk one block forward.
            return ExecuteNextScript(next);
        }

        /// <summary>
        /// regenerating
        /// </summary>
        /// <param name="current"></param>
        private void ExecuteNext(IFeatureTrackBlockViewModel current)
        {
            // Picks the next block to replay after the current block.
            var nextExBlock = GetNextExBlock(current);
            if (nextExBlock != null && nextExBlock.Temp)
            {
                // Bypass to NextBlock.Next but NextState
                nextExBlock.PreviousBlock.NextBlock = nextExBlock.NextBlock;
                nextExBlock.NextBlock.PreviousBlock = nextExBlock.PreviousBlock;
                ExecuteNext(current);
                return;
            }

            // The regenerate-started event is raised only while no block has run yet in this
            // Regenerate.
            if (!_blockExecuted)
            {
                Session.Current.ScriptingContext.OnFeatureTrackRegenerateStarted();
            }

            // The update tool is handled when the replay reaches the end, or the block right after
            // the tool.
            if (_updateToolBlock != null
                && (nextExBlock == null || (nextExBlock.PreviousBlock as IFeatureTrackUpdateable)?.Block == _updateToolBlock))
            {
                // When the update callback returns false, the tool request ends and the replay
                // goes on as normal.
                if (!_doUpdate())
                {
                    _doUpdate = null;
                    _updateToolBlock = null;
                }
                else if (_updateToolBlock.__ScriptMoniker.GetBlockMoniker().Resolve(_manager.Context) is IOblaLioGroupBlockViewModel next)
                {
                    // Merge Tools Undo or Temp states
                    var merge = new EmptyFeatureTrackUndoStep(true) as IFeatureTrackUndoStep;
                    List<IOblaLioFeatureTrackBlockViewModel> backends = new List<IOblaLioFeatureTrackBlockViewModel>();
                    foreach (var groupBlock in next.GetForwardFlattened().OfType<IOblaLioGroupBlockViewModel>())
                    {
                        if (groupBlock == next.NextBlock)
                        {
                            break;
                        }
                        backends.Add(groupBlock);
                    }
                    backends.Reverse();
                    foreach (var loaded in backends)
                    {
                        var undoState = loaded.GetUndoState();
                        if (undoState.ModelStep != null)
                        {
                            merge = undoState.ModelStep.Merge(merge);
                        }
                        if (undoState.ModelTemp != null)
                        {
                            merge = undoState.ModelTemp.Merge(merge);
                        }
                        loaded.State = UndoState.Undo;
                    }

                    // Drop Locked(Creation) Undos
                    var create = next.GetUndoState();
                    // The group's own model step absorbs the merge before every state is cleared;
                    // its temp step is kept for OnRunComplete.
                    var createMove = create.ModelStep.Merge(merge);
                    var createTemp = create.ModelTemp;
                    foreach (var child in backends)
                    {
                        child.GetUndoState().ClearModelState(true);
                    }
                    create.ClearModelState(true);
                    next.OnRunComplete(createTemp ?? new EmptyFeatureTrackUndoStep(true), createMove, true);

                    foreach (var blockViewModel in backends)
                    {
                        // Command data of the merged blocks is cleared once their undo states have
                        // moved to the group.
                        blockViewModel.Block.__ClearCommandData();
                    }

                    ExecuteNext(next);
                    return;
                }
            }

            // The replay stops at the end of the chain or on interruption.
            if (nextExBlock == null || Session.Current.Interrupted)
                return;

            // A block in the Error state makes the method run again with the same current block.
            if (nextExBlock.State == UndoState.Error)
            {
                ExecuteNext(current);
                return;
            }

            if (nextExBlock == current)
            {
                return;
            }

            // The replay stops at an unloaded block, a non-updateable block, or a block that is
            // not executable.
            if (!nextExBlock.Loaded)
                return;

            if (!(nextExBlock is IFeatureTrackUpdateable moveNext))
            {
                return;
            }

            var moveNextState = moveNext.GetUndoState();
            if (moveNext.Block is IExecutableBlock moveNextBlock)
            {
                // When the block has an optimization control, the manager's current state is
                // stored as its next state and added to its history before the run.
                var control = _manager.GetOptimizationControl(moveNext.Block);
                if (control != null)
                {
                    control.NextState = _manager.GetCurrentState();
                    control.History.Add(control.NextState);
                }
                if (moveNextBlock is IExpressionBlock expressionBlock
                    && (!(expressionBlock is IMethodBlock)))
                {
                    // The block should have been updated in the dependencies
                    var result = expressionBlock.__Run();
                    // Reaching the stop block ends the replay only when no update tool is pending,
                    // or when the stop block's parent is not that tool, so a stop block inside the
                    // tool keeps going.
                    if (result == null || !result.Success || nextExBlock.HasError
                        || State != FeatureTrackDebuggerState.Continue
                        || (nextExBlock == _runToBlock
                        && (_updateToolBlock == null
                        || (_runToBlock.Parent as IFeatureTrackUpdateable)?.Block != _updateToolBlock)))
                    {
                        return;
                    }
                }
                else if (nextExBlock.GetTop() is IOblaLioGroupBlockViewModel top
                    && top.IsLocked)
                {
                    var blocks = new List<IFeatureTrackUpdateable>(top.Children.OfType<IFeatureTrackUpdateable>());
                    blocks.Insert(0, top);
                    foreach (var block in blocks)
                    {
                        var result1 = Session.Current.ScriptingContext.FeatureTrackEnvironment.RunBlock(block, GetRunScript(block.Block), _manager.StartBlock.Title);
                        if (result1 == null || result1.HasError)
                        {
                            // Clear Undo
                            Undo(top);
                            return;
                        }
                    }

                    // The replay stops after the group when its last block is the stop block or
                    // the debugger is not in Continue.
                    var bottom = blocks.LastOrDefault() ?? top;
                    if (bottom == _runToBlock || State != FeatureTrackDebuggerState.Continue)
                    {
                        return;
                    }
                }
                else
                {
                    var result = Session.Current.ScriptingContext.FeatureTrackEnvironment.RunBlock(moveNext, GetRunScript(moveNextBlock), _manager.StartBlock.Title);
                    // After a simulation block runs, its temp and step are merged into the
                    // previous block's undo state and cleared from the simulation. The simulation
                    // is completed with empty steps and the undo manager is purged.
                    if (moveNext is IFeatureTrackSimulationBlockViewModel tool
                        && tool.PreviousBlock is IOblaLioFeatureTrackBlockViewModel prev)
                    {
                        // To create the temp undo state from the tool block.
                        var state = tool.GetUndoState();
                        prev.GetUndoState().MergeToLast(state.ModelTemp, state.ModelStep);
                        state.ClearModelState(true);
                        tool.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), false);

                        UndoManagerBase.Instance.FeatureTrackPurgeUndoManger();
                    }

                    if (result == null || result.HasError || nextExBlock.HasError
                        || State != FeatureTrackDebuggerState.Continue
                        || (nextExBlock == _runToBlock
                        && (_updateToolBlock == null
                        || (_runToBlock.Parent as IFeatureTrackUpdateable)?.Block != _updateToolBlock)))
                    {
                        return;
                    }
                }
            }
            // No run block last.
            else
            {
                return;
            }
            // Recursion moves the replay one block forward.
            ExecuteNext(nextExBlock);
        }

        /// <summary>
        /// First to execute
        /// </summary>
        /// <param name="execBlock"></param>
        /// <returns></returns>
        private string GetRunScript(IFeatureTrackUpdateable execBlock)
        {
            // Builds the script line from the block's __Name; for example, a block named Pull1
            // gives "Pull1.__Run()".
            return $"{execBlock.Block.__Name}.__Run()";
        }

        /// <summary>
        /// Regenerate to execute
        /// </summary>
        /// <param name="blockBase"></param>
        /// <returns></returns>
        private static string GetRunScript(IBlockBase blockBase)
        {
            // Same form as the other overload, but taken from __ScriptName of the script block.
            return $"{blockBase.__ScriptName}.__Run()";
        }

        /// <summary>
        /// Refreshes blocks in forward order until it finds one in the Undo state, then follows its
        /// undo chain to the first state that needs regeneration; it returns null when none is
        /// found.
        /// </summary>
        private IFeatureTrackBlockViewModel GetNextExBlock(IFeatureTrackBlockViewModel current)
        {
            var state = (current
                ?.GetForwardFlattened()
                .FirstOrDefault(b =>
                {
                    b.Refresh(false);
                    return b.State == UndoState.Undo;
                }) as IFeatureTrackUpdateable)?.GetUndoState();

            while (state != null
                   && !state.RegenerateRequired)
            {
                state = state.NextBlock?.GetUndoState();
            }

            return state?.Block as IFeatureTrackBlockViewModel;
        }

        /// <summary>
        /// Next to execute
        /// </summary>
        /// <param name="current"></param>
        /// <returns></returns>
        private IFeatureTrackBlockViewModel NextExecuteScript(IFeatureTrackBlockViewModel current)
        {
            var flat = current.GetForwardFlattened();
            // Returns null when the flattened sequence is null or empty.
            return flat?.FirstOrDefault();
        }

        /// <summary>
        /// Roll and prepare regenerate
        /// </summary>
        /// <param name="block"></param>
        private IFeatureTrackUndoState PrepareRegenerate(IFeatureTrackUpdateable block)
        {
            // An incomplete block yields no start state, so DoRegenerate refreshes and stops.
            if (!block.Complete)
            {
                return null;
            }

            UndoManagerBase.Instance.FeatureTrackPrepareBranch();
            // A start block is replaced by the first block after it; with no such block there is
            // nothing to replay.
            if (block is IOblaLioStartBlockViewModel moveable)
            {
                block = moveable.GetNextBlockFlattened(true, false) as IFeatureTrackUpdateable;
                if (block == null)
                {
                    return null;
                }
            }

            _manager.Refresh(true);
            var loaded = ((block as IFeatureTrackBlockViewModel)?.Loaded) ?? false;
            // Finds the first block in the start block's sequence that needs regeneration; when
            // the target is loaded, only loaded candidates count, and a block inside a locked
            // group is replaced by the group.
            var block1 = _manager.StartBlock.GetForwardFlattened()
                .FirstOrDefault(b => b.RegenerateRequired
                && (b.Loaded || !loaded))
                as IFeatureTrackBlockViewModel;
            if (block1?.GetTop() is IOblaLioGroupBlockViewModel groupBlockViewModel
                && groupBlockViewModel.IsLocked)
            {
                block1 = groupBlockViewModel;
            }
            if (block1 != null)
            {
                // DoUndo is called with the previous temp included, so this block and all later
                // ones are undone.
                var undoState1 = block1 as IFeatureTrackUpdateable;

                // Downgrade the undo states from the stop to the last comitted
                DoUndo(undoState1, true);

                // Recover back to the state when it was running to recover the operation order
                var state = undoState1?.GetUndoState();
                while (state != null)
                {
                    // Each state from this block onward has its model set back to its recorded
                    // block state.
                    state.UpdateModel(state.BlockState, false);
                    state = state.NextBlock?.GetUndoState();
                }
            }

            if (block is IFeatureTrackBlockViewModel block2
                && block2.GetTop() is IOblaLioGroupBlockViewModel top
                && top.IsLocked)
            {
                block = top.Children.OfType<IFeatureTrackUpdateable>().LastOrDefault() ?? top;
            }
            var undoState = block.GetUndoState();
            if (undoState == null)
            {
                return null;
            }

            // When the target's step is applied, everything after it is undone; otherwise the
            // target and its unapplied predecessors are redone.
            if (undoState.ModelStep != null && undoState.ModelStep.Undoable)
            {
                DoUndo(undoState.NextBlock);
            }
            else
            {
                DoRedo(block);
            }

            // Replay starts at the active block, or at its locked group; when that is the target
            // itself, null is returned and nothing is replayed.
            var firstExecutable = _manager.ActiveBlock as IFeatureTrackUpdateable;
            if (_manager.ActiveBlock.GetTop() is IOblaLioGroupBlockViewModel actionTop
                && actionTop.IsLocked)
            {
                firstExecutable = actionTop;
            }
            if (block == firstExecutable)
            {
                return null;
            }

            return firstExecutable?.GetUndoState();
        }
    }
}
