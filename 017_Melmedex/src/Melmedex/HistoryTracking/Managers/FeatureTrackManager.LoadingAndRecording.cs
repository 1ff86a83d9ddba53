/*
 * Drives the run and refresh cycle of a feature track: a chain of blocks starting at StartBlock,
 * plus a separate chain of parameters starting at StartParameter. LoadAndRun,
 * ApplyParameterChanges and OnUndoRedo reset or inspect the undo state of the blocks and then hand
 * the run to the replay executor (IReplayBlockExecutor). Refresh then rebuilds the displayed view
 * lists, works out block indents and reports new error or warning messages. Other methods keep UI
 * state consistent across both chains: open script or parameter panels, the active sketch and the
 * pending selection. Shared state includes BlockViews, kept as block and drop-zone pairs, the
 * _wbMessages cache and the _ignoreStateChange flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using InterpreterContracts.Exceptions;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Scripting.Helpers;
using OblaLio.Scripting;
using OblaLio.Commands.Scripting.Helpers;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Managers
{
    public partial class FeatureTrackManager : Disposable, IOblaLioFeatureTrackManager
    {
        /// <summary>
        /// Returns true when the run left the chain fully applied. The script-like path instead
        /// returns whatever RunLikeScript reports.
        /// </summary>
        public bool LoadAndRun(bool likeScript = false)
        {
            if (likeScript)
            {
                // This is a Ctrl-R (or similar for scripting) re-run, so we can skip the re-generation done by IReplayRunManager.Run

                foreach (var item in StartBlock.GetForwardFlattened(false, false, true))
                {
                    // Every flattened block is marked loaded, including those whose state is left
                    // unchanged below.
                    item.Loaded = true;

                    // Only applied (Redo) blocks other than the start block are turned back to
                    // Undo and cleared. Blocks in any other state keep it.
                    if (item.State == UndoState.Redo && !(item is IStartBlockViewModel) &&
                        item is IFeatureTrackUpdateable writable)
                    {
                        item.State = UndoState.Undo;
                        writable.GetUndoState().ClearModelState(true);
                    }
                }

                if (StartBlock is IFeatureTrackUpdateable start)
                {
                    // The start block is given a completed run with two empty undo steps, since it
                    // is not replayed itself.
                    start.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
                }

                StartBlock.Refresh(false);
                // Passing null unbinds any feature track manager from the active window's document
                // before the script-like run starts.
                UndoManagerBase.Instance.SetFeatureTrackManager(null, InteractionWindow.ActiveWindow.Document);

                // A direct cast, so a run manager that does not implement IReplayBlockExecutor
                // throws InvalidCastException here.
                return ((IReplayBlockExecutor)_runManager).RunLikeScript();
            }
            else
            {
                //
                // Wiped undo needs to be cleared in this case
                // when the new regenerate triggered doesn't create an undo
                //
                foreach (var item in StartBlock.GetForwardFlattened(true, false, true))
                {
                    (item as IFeatureTrackUpdateable)?.GetUndoState()?.ClearModelState(false);
                }

                // Null when the flattened chain is empty, which makes the method report success
                // without regenerating anything.
                var lastBlock = StartBlock.GetForwardFlattened(true, false, false).LastOrDefault();

                if (lastBlock is not null)
                {
                    ((IReplayBlockExecutor)_runManager).Regenerate(lastBlock as IFeatureTrackUpdateable, true, true, true);

                    // The result is true when no block after the start is left unapplied. A
                    // missing start or next block also gives true, because the comparison is with
                    // true.
                    return StartBlock?.NextBlock?.GetForwardFlattened(true, false, false).Any(b => b.State != UndoState.Redo) !=
                           true;
                }

                // If nothing to run, then we succeded.
                return true;
            }
        }


        //
        // Called when start block is loaded (so that on-start actions take effect).
        //
        public void LoadStart()
        {
            // Script state is recorded only when the active block is a simulation block without an
            // error. Loading from the start block happens in every case.
            if (ActiveBlock is IFeatureTrackSimulationBlockViewModel && !ActiveBlock.HasError)
            {
                ScriptGeneratorManager.Instance.RecordState(ScriptEnvironment.ApiVersion);
            }

            LoadBlocksAndRun(StartBlock);
        }

        public void CancelSketch(IFeatureTrackSketchBlockViewModel sketchBlock)
        {
            if (_debuggingBlock is null)
            {
                // Finalizing returns how many undo steps the sketch produced, and that many script
                // undos are then performed.
                var undos = UndoManagerBase.Instance.FeatureTrackFinalizeSketch(Document);
                // With zero undos the method returns at once, so InSketch and ActiveSketchBlock
                // stay as they were.
                if (undos < 1)
                {
                    return;
                }

                Session.Current.ScriptingContext.ScriptUndo(undos);
            }

            ((IFeatureTrackBlockViewModel)ActiveSketchBlock).InSketch = false;
            // Cleared only after the cast above, because that cast reads ActiveSketchBlock.
            ActiveSketchBlock = null;

            // While debugging with a command in progress, the sketch state is reset first and then
            // the running script is aborted by throwing.
            if (_debuggingBlock is not null && Session.Current.CurrentCommand is not null)
            {
                throw new ScriptAbortedException();
            }
        }

        /// <summary>
        /// Closes every script editor, and every parameter panel except the one for item, before
        /// recording the open parameter on the shared view model.
        /// </summary>
        public void OpenParameter(IFeatureTrackBlockViewModel item, IScriptParameter parameter)
        {
            foreach (var block in StartBlock.GetForwardFlattened(false, false, false))
            {
                block.ScriptOpen = false;
                if (block != item)
                {
                    block.ParameterOpen = false;
                }
            }

            // Script editors on the parameter chain are closed as well, so at most the newly
            // opened panel remains.
            foreach (var param in StartParameter.GetForwardFlattened(false, false, false))
            {
                param.ScriptOpen = false;
            }

            Session.Current.ScriptingContext.FeatureTrackViewModel.SetOpenParameter(item, parameter);
        }

        public void AcceptScriptChange()
        {
            // The shared view model may be bound to a different manager, and in that case this
            // manager must not accept its change.
            if (((IFeatureTrackViewModel)Session.Current.ScriptingContext.FeatureTrackViewModel).FeatureTrackManager != this)
            {
                return;
            }

            Session.Current.ScriptingContext.FeatureTrackViewModel.AcceptChange(false);
        }

        public void OnBlockScriptEdit(string script)
        {
            // Listeners get only EventArgs.Empty, so they must read the edited script themselves.
            BlockScriptEdited?.Invoke(this, EventArgs.Empty);
        }

        public void OnWindowChange()
        {
            // Windows that do not expose section state are ignored.
            if (InteractionWindow.ActiveWindow is not IHasSectionSiteReadOnly window)
            {
                return;
            }

            // Removing before adding keeps repeated calls for the same window from subscribing the
            // handler more than once.
            window.ShowSectionChanged -= ActiveWindowOnSectionModeChanged;
            window.ShowSectionChanged += ActiveWindowOnSectionModeChanged;
        }

        public void OnEscape()
        {
            // A running script takes precedence: Escape only requests an abort, and the selection
            // is left intact.
            if (ScriptHelper.IsScriptRunning)
            {
                ScriptHelper.RequestAbort();
                return;
            }

            foreach (var block in StartBlock.GetForwardFlattened(false, false, false))
            {
                block.Selected = false;
            }
        }

        /// <summary>
        /// After an undo or redo, re-applies the chain from the last block that still holds a model
        /// step.
        /// </summary>
        public void OnUndoRedo()
        {
            StartBlock.NextBlock?.OnStateChange(true);
            Refresh();

            var exec = RunManager as IReplayBlockExecutor;

            // Picks the last block that has a model step.
            var last = StartBlock.GetForwardFlattened(true, false, false)
                .LastOrDefault(b => (b as IFeatureTrackUpdateable)?.GetUndoState()?.ModelStep is not null);
            // A block inside a sketch, other than the sketch's post-sketch block, is replaced by
            // the block before its parent. The loop repeats because that block may sit inside
            // another sketch.
            while (last?.Parent is IFeatureTrackSketchBlockViewModel parent && last != parent.PostSketchBlock)
            {
                last = last.Parent.GetPreviousBlockFlattened(true, false);
            }

            // If a sketch itself was chosen and its post-sketch block also has a model step, redo
            // runs up to the post-sketch block instead.
            if (last is IFeatureTrackSketchBlockViewModel sketch)
            {
                if (((IFeatureTrackUpdateable)sketch.PostSketchBlock).GetUndoState()?.ModelStep is not null)
                {
                    last = sketch.PostSketchBlock;
                }
            }

            // Nothing is redone when no block qualifies or the chosen block has not been loaded.
            if (last is null || !last.Loaded)
            {
                return;
            }

            // When RunManager is not an IReplayBlockExecutor, exec is null and the redo is
            // skipped.
            exec?.Redo(last as IFeatureTrackUpdateable);

            // A simulation block right after the active block is marked run-complete with empty
            // undo steps, and then refreshed again.
            if (ActiveBlock.NextBlock is IFeatureTrackSimulationBlockViewModel sim)
            {
                ((IFeatureTrackUpdateable)sim).OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), false);
                Refresh();
            }
        }

        public bool ApplyParameterChanges()
        {
            // The whole apply runs on the main thread. Its boolean result is returned to the
            // caller.
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                var oldIgnoreStateChange = _ignoreStateChange;
                // State-change notifications are suppressed during regeneration. The finally block
                // restores the previous value and refreshes even when an exception escapes.
                _ignoreStateChange = true;
                try
                {
                    StartBlock.OnStateChange(true);
                    var last = StartBlock.GetForwardFlattened(true, false, true).LastOrDefault();

                    ((IReplayBlockExecutor)_runManager)?.Regenerate(last as IFeatureTrackUpdateable, true, true, true);

                    // The first block that has an error and is not suppressed decides the failure.
                    var errBlock = StartBlock.GetForwardFlattened(false, false, true)
                                             .FirstOrDefault(b => b.State != UndoState.Suppressed && b.HasError);

                    if (errBlock is object)
                    {
                        // In IsDisco mode a failure returns false. Otherwise it throws with that
                        // block's error message.
                        if (ApplicationHelper.Instance.IsDisco) { return false; }
                        else { throw new Exception(errBlock.ErrorMessage); }
                    }

                    // && binds tighter than ||, so success means the start block has no error and
                    // either no last block exists or it is both applied (Redo) and loaded.
                    return !StartBlock.HasError && (last is null || last.State == UndoState.Redo && last.Loaded);
                }
                finally
                {
                    _ignoreStateChange = oldIgnoreStateChange;
                    Refresh(false /* ForceOnRolling */);
                }
            });
        }

        public void OpenScript(IFeatureTrackBlockViewModel item)
        {
            foreach (var block in StartBlock.GetForwardFlattened(false, false, true))
            {
                block.ParameterOpen = false;
                if (block != item)
                {
                    block.ScriptOpen = false;
                }
            }

            foreach (var param in StartParameter.GetForwardFlattened(false, false, true))
            {
                if (param != item)
                {
                    param.ScriptOpen = false;
                }
            }

            if (item is IScriptBlockViewModel)
            {
                Session.Current.ScriptingContext.FeatureTrackViewModel.SetOpenScript(item);
            }
        }

        /// <summary>
        /// Routes the created overrides to the active block. When the active block is a simulation
        /// block, the block before it receives them. They are dropped silently when neither is
        /// updateable.
        /// </summary>
        public void RecordCreatedOverride(ICollection<IEvaluation> created)
        {
            if (!(ActiveBlock is IFeatureTrackUpdateable block))
            {
                return;
            }
            if (block is IFeatureTrackSimulationBlockViewModel simBlock)
            {
                block = simBlock.PreviousBlock as IFeatureTrackUpdateable;
            }
            if (block is null)
            {
                return;
            }
            block.RecordCreatedOverride(created);
        }

        /// <summary>
        /// Uses the same routing as RecordCreatedOverride, so simulation blocks pass progenitors to
        /// their previous block.
        /// </summary>
        public void RecordProgenitors(IProgenitorInfo progenitors, bool clear = false)
        {
            if (!(ActiveBlock is IFeatureTrackUpdateable block))
            {
                return;
            }
            if (block is IFeatureTrackSimulationBlockViewModel simBlock)
            {
                block = simBlock.PreviousBlock as IFeatureTrackUpdateable;
            }
            if (block is null)
            {
                return;
            }
            block.RecordProgenitors(progenitors, clear);
        }

        public void RecordScript(IScripter scripter)
        {
            // Scripters are ignored while a file loads. Otherwise only the latest one is kept.
            if (FileLoading)
            {
                return;
            }

            _currentScripter = scripter;
        }

        public void RemoveIfUnused(IFeatureTrackBlockViewBase parameter)
        {
            // Only parameters that are not user-defined are candidates for automatic removal.
            if (!(parameter is IFeatureTrackBlockParameterViewModel featureParam)) { return; }
            if (featureParam.UserDefined) { return; }

            var context = ScriptEnvironment.FeatureTrackContext;

            // A parameter is kept while any block in the chain depends on the moniker of the
            // parameter's block.
            if (StartBlock.GetForwardFlattened(false, false, false).OfType<IFeatureTrackBlockViewBase>().Any(exBlock =>
                    context.BlockDependencyTracker.HasDependency(exBlock.Moniker, featureParam.Block.Moniker))) { return; }

            // Removal goes through the command, passing a single-item list.
            RemoveBlockCommand.UndoThenExecuteCommand(ListHelper.List((IFeatureTrackBlockViewModel)parameter), this, null);
        }

        public void RecordSketch(object datumObj)
        {
            // Non-datum objects are ignored. The sketch recorder is created on the first datum and
            // reused afterward.
            if (!(datumObj is IDatum datum)) { return; }

            if (_sketchData is null)
            {
                _sketchData = new SketchRecordData(this);
            }
            _sketchData.RecordDatum(datum, ActiveSketchBlock);
            // Each recorded datum adds its own internal undo action for the sketch-mode change.
            UndoManagerBase.Instance.AddUndoAction(new FeatureTrackChangeSketchModeUndoAction(this, true), UndoActionType.Internal);
        }

        public void OnParametersLoaded()
        {
            // The root parameter is looked up by moniker -1.
            if (!new FeatureTrackBlockViewMoniker(-1).TryResolve(Context, out var root) ||
                !(root is IFeatureTrackBlockViewModel bvm))
            {
                // When the root cannot be resolved to a block view model, a fresh parameter start
                // block is created and ParameterViews is left untouched.
                Context.BlockFactory.TryCreateParameterStartBlock(out var startParameter, out var _);
                StartParameter = startParameter as IFeatureTrackBlockViewModel;
                return;
            }
            StartParameter = bvm;
            // ParameterViews is reset to the root and its drop zone, and later refreshes extend
            // it.
            ParameterViews.Clear();
            ParameterViews.Add(StartParameter);
            ParameterViews.Add(StartParameter.DropZone as IFeatureTrackBlockViewModel);
        }

        public void Refresh(bool forceOnRolling = false)
        {
            // Any exception thrown during the refresh is caught and discarded, so callers never
            // see a refresh failure.
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    // Skipped while the undo manager is rolling, unless forceOnRolling is set, or
                    // when there is no start block.
                    if (UndoManagerBase.Instance.IsRolling && !forceOnRolling || StartBlock is null) { return; }

                    var last = StartBlock as IFeatureTrackBlockViewModel;
                    last.Refresh(true);

                    // BlockViews holds pairs of a block and its drop zone. This loop matches the
                    // existing pairs against the chain, and i moves on by two only for blocks that
                    // are shown.
                    for (int i = 0; i < BlockViews.Count;)
                    {
                        var blockView = BlockViews[i];
                        // Relies on BlockViews always having an even count, since it reads the
                        // drop zone at i + 1.
                        var dropView = BlockViews[i + 1];

                        // Once the chain runs out, leftover pairs are removed and the same index
                        // is checked again.
                        if (last is null) { BlockViews.RemoveAt(i); BlockViews.RemoveAt(i); continue; }

                        // A block is hidden from the list when it is temporary, or hidden while
                        // non-model-changing blocks are being hidden, unless it has an error.
                        var unused = last.Temp || (last.Hidden && _hideNonModelChangingBlocks && !last.HasError);

                        // A mismatch inserts the block's pair instead of replacing the old one.
                        // Example: list [A,a,C,c] with chain A,B,C becomes [A,a,B,b,C,c], and C
                        // then matches at index 4. Pairs that no longer belong are pushed toward
                        // the end and removed once the chain ends.
                        if (!unused && (last != blockView || last.DropZone != dropView))
                        {
                            BlockViews.Insert(i, last);
                            BlockViews.Insert(i + 1, last.DropZone as IFeatureTrackBlockViewModel);
                        }

                        last = last.NextBlock;
                        last?.Refresh(true);
                        if (!unused)
                        {
                            i += 2;
                        }
                    }

                    // Blocks past the end of the existing list are appended under the same
                    // visibility rule.
                    while (last != null)
                    {
                        if(!(last.Temp || (last.Hidden && _hideNonModelChangingBlocks && !last.HasError)))
                        {
                            BlockViews.Add(last);
                            BlockViews.Add(last.DropZone as IFeatureTrackBlockViewModel);
                        }

                        last = last.NextBlock;
                        last?.Refresh(true);
                    }

                    // Indents are computed backward from the last shown updateable view.
                    SetIndent(BlockViews.LastOrDefault(b => b is IFeatureTrackUpdateable) as IFeatureTrackUpdateable, new List<IBlockBase>());

                    RefreshParameters(StartParameter, ParameterViews);

                    var regenerateRequired = false;

                    foreach (var item in StartBlock.GetForwardFlattened(false, false, true))
                    {
                        item.Refresh(false);
                        // A regeneration is needed as soon as any block is in Undo or flags
                        // RegenerateRequired.
                        regenerateRequired = regenerateRequired || item.State == UndoState.Undo || item.RegenerateRequired;
                    }

                    var hashSet = new HashSet<string>();
                    // The view-model flag and message reporting apply only when the shared view
                    // model is bound to this manager. The flag stays false while a sketch is
                    // active.
                    if (((IFeatureTrackViewModel)Session.Current.ScriptingContext.FeatureTrackViewModel).FeatureTrackManager == this)
                    {
                        ((IFeatureTrackViewModel)Session.Current.ScriptingContext.FeatureTrackViewModel).RegenerateRequired = regenerateRequired && ActiveSketchBlock is null;

                        foreach (var item in StartBlock.GetForwardFlattened(false, false, true))
                        {
                            // _wbMessages caches the last message reported for each block.
                            if (_wbMessages.TryGetValue(item, out var oldMessage))
                            {
                                // A message identical to the cached one is not reported again.
                                if (item.ErrorMessage == oldMessage)
                                    continue; //no change

                                if (item.WarningMessage == oldMessage)
                                    continue; //no change

                                // Once a block has neither an error nor a warning, its cache entry
                                // is dropped without a report.
                                if (string.IsNullOrEmpty(item.ErrorMessage) &&
                                    string.IsNullOrEmpty(item.WarningMessage))
                                {
                                    _wbMessages.Remove(item);
                                }
                                else
                                {
                                    // Errors take priority over warnings when both are present.
                                    var message = !string.IsNullOrEmpty(item.ErrorMessage)
                                        ? item.ErrorMessage
                                        : item.WarningMessage;
                                    _wbMessages[item] = message;
                                    // The cache is updated for every block, but a message text is
                                    // reported once per refresh. Example: two blocks gaining the
                                    // same error produce a single call.
                                    if (hashSet.Add(message))
                                    {
                                        var isError = !string.IsNullOrEmpty(item.ErrorMessage);
                                        APIHelper.OnFeatureTrackMessage(message, isError
                                            ? APIHelper.FeatureTrackMessageType.Error
                                            : APIHelper.FeatureTrackMessageType.Warning);
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(item.ErrorMessage) ||
                                     !string.IsNullOrEmpty(item.WarningMessage))
                            {
                                // Blocks without a cache entry report their first error or warning
                                // here.
                                var message = !string.IsNullOrEmpty(item.ErrorMessage)
                                    ? item.ErrorMessage
                                    : item.WarningMessage;
                                _wbMessages[item] = message;
                                if (hashSet.Add(message))
                                {
                                    var isError = !string.IsNullOrEmpty(item.ErrorMessage);
                                    APIHelper.OnFeatureTrackMessage(message, isError
                                        ? APIHelper.FeatureTrackMessageType.Error
                                        : APIHelper.FeatureTrackMessageType.Warning);
                                }
                            }
                        }
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks backward through PreviousBlock, so the recursion depth equals the chain length.
        /// Each view's indent is the number of loop starts collected from later blocks. Example: if
        /// C regenerates from A, then C gets 0, B and A get 1, and blocks before A get 0.
        /// </summary>
        private void SetIndent(IFeatureTrackUpdateable view, ICollection<IBlockBase> loopStarts)
        {
            if (view is null || view is IStartBlockViewModel) { return; }

            // Stops at a null view or the start block.
            view.Indent = loopStarts.Count;

            if (view.Block.__TryGetParameter("Updater", out var updaterParam))
            {
                var updater = ((updaterParam as IScriptBlockParameter)
                             ?.Parameter?.Value as IPrimitiveExpressionValue)
                             ?.Value as IParameterUpdater;

                if (updater?.RegenerateFrom != null)
                {
                   // Adds to the collection that was passed in. It is shared along the recursion
                   // until the Where below makes a copy.
                   loopStarts.Add(updater.RegenerateFrom);
                }
            }

            if(loopStarts.Contains(view.Block))
            {
                // On reaching a loop's start block it is removed, duplicates included, so blocks
                // before it are indented one level less.
                loopStarts = loopStarts.Where(b => b != view.Block).ToList();
            }

            SetIndent((view as IFeatureTrackBlockViewModel)?.PreviousBlock as IFeatureTrackUpdateable, loopStarts);
        }

        public void OnMouseUp(IFeatureTrackBlockViewModel vm)
        {
            // Applies a selection left pending until mouse-up. When none is pending, the mouse-up
            // does nothing.
            if (_clearOthersSelectionOnMouseUp == null) { return; }

            foreach (var block in StartBlock.GetForwardFlattened(false, false, true))
            {
                if (block != _clearOthersSelectionOnMouseUp)
                {
                    block.Selected = false;
                }
            }
            foreach (var param in StartParameter.GetForwardFlattened(false, false, true))
            {
                if (param != _clearOthersSelectionOnMouseUp)
                {
                    param.Selected = false;
                }
            }

            // A parameter-block click resets LastSelected of the block selection, and any other
            // click resets it on the parameter selection.
            if (vm is IFeatureTrackParameterBlockViewModel)
                _blockSelection.LastSelected = null;
            else
                _parameterSelection.LastSelected = null;

            _clearOthersSelectionOnMouseUp.Selected = true;

            // Cleared so the pending selection is applied only once.
            _clearOthersSelectionOnMouseUp = null;
        }
    }
}
