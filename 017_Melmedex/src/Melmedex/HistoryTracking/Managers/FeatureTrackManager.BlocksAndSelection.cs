using Melmedex.HistoryTracking.Actions;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using OblaLio.Api.V18.Scripting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Scripting;
using BlockList = System.Collections.Generic.IList<OblaLio.Scripting.IBlockBase>;
using OblaLio;

using InterpreterContracts.Results;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Expressions;
using PythonDerivationContracts.Expressions;
using OblaLio.UserInterface;
using System.Collections;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking;
using OblaLio.Commands;
using OblaLio.SessionCore;

namespace Melmedex.HistoryTracking.Managers
{
    #region FeatureTrackManager
    /// <summary>
    /// This is the main object that manages the feature track UI, scripting, and model both existing and new.
    /// </summary>
    public partial class FeatureTrackManager : Disposable, IOblaLioFeatureTrackManager
    {
        /// <summary>
        /// We also take into account the tracking state.  when we are moving through the tree and we are in a state where we
        /// are regenerating every step, and we have gotten here due to scripting, then our past reality is about to get changed
        /// so we cancel out of it.  If we haven't done anything then this check will pass.
        /// </summary>
        public bool AllowFeatureTrackCommand()
        {
            // Outside Disco mode, or while sketching, commands are never checked against the tree.
            if (!ApplicationHelper.Instance.IsDisco || (IsSketching))
            {
                return true;
            }
            // With no pending undo step nothing has been done yet, so there is nothing to protect.
            if (_currentStep == null)
            { return true; }
            // A physics scripter under forced tracking regenerates every step, so a manual command
            // here would alter a past the run is about to replay.
            if ((_currentScripter is IPhysicsScripter) && (this.ScriptEnvironment.TrackingState == FeatureTrackTrackingState.Force))
            {
                return false;
            }
            var updatable = ActiveBlock as IFeatureTrackUpdateable;
            // Only the Tracking and Paused states guard history; any other tracking state lets the
            // command through unchanged.
            if ((this.ScriptEnvironment.TrackingState != FeatureTrackTrackingState.Tracking && this.ScriptEnvironment.TrackingState != FeatureTrackTrackingState.Paused))
            {
                return true;
            }
            // For a simulation block the undo state that matters is the one of the block before
            // it, so the check looks back one step.
            IFeatureTrackSimulationBlockViewModel block = ActiveBlock as IFeatureTrackSimulationBlockViewModel;
            if (block != null)
            {
                updatable = block.PreviousBlock as IFeatureTrackUpdateable;
            }
            // Without an updatable block or its document state there is no baseline to compare
            // against, so the command is allowed.
            if (updatable == null)
            { return true; }
            if (updatable.DocumentState == null)
            {
                return true;
            }
            // we find what the last change is by comparing the next and previous for all changed features and datums
            ICollection<IEvaluation> changed = new List<IEvaluation>(), added = new List<IEvaluation>(), removed = new List<IEvaluation>();
            // The final false argument is passed through as given; the three lists are filled in
            // place.
            updatable.DocumentState.GetChanges(changed, added, removed, false);
            // check the very next removed datums - these are the safe post sketch ones
            HashSet<IEvaluation> safeRemove = new HashSet<IEvaluation>(removed.Where(e1 => e1 is IUntracked || (e1 as IDatum)?.Type == DatumType.Sketch));
            HashSet<IEvaluation> removeBreaks = new HashSet<IEvaluation>(removed);
            removeBreaks.ExceptWith(safeRemove);
            // we want to stay consistent so there is a dialog asking if you really want to jump into the past and remove all your changes
            // this is a powerful feature as it helps enforce that the tree is always in control
            var safeChanged = new HashSet<IEvaluation>(changed.Where(e1 => e1 is IUntracked || (e1 as IDatum)?.Type == DatumType.Sketch));
            var changeBreaks = new HashSet<IEvaluation>(changed);
            changeBreaks.ExceptWith(safeChanged);
            var safeAdd = new HashSet<IEvaluation>(added.Where(e1 => e1 is IUntracked || (e1 as IDatum)?.Type == DatumType.Sketch));
            var addBreaks = new HashSet<IEvaluation>(added);
            addBreaks.ExceptWith(safeAdd);
            if ((changeBreaks.Count + addBreaks.Count) > 0)
            {
                return ScriptEnvironment.TrackingState == FeatureTrackTrackingState.Paused && (_currentScripter != null);
            }
            return true;
        }

        public void OnScriptComplete()
        {
            this.Document.IsFeatureTrackRegenerating = false;
        }

        /// <summary>
        /// Make the block view model active.
        /// </summary>
        public void ActivateBlock(IFeatureTrackBlockViewModel block)
        {
            ActivateBlockCommand.ExecuteCommand(block, this, true, true, true);
        }
		/// <summary>
		/// Check to see if a completed expression can be parsed without errors.
		/// </summary>
		public bool IsValidScript(string script)
        {
            IDocumentScope d = this.ScriptEnvironment.ParseScript(script);
            // A missing scope or any parse error counts as invalid; an error list that is null
            // counts as no errors.
            if (d is null || (d.GetErrors() is not null && d.GetErrors().Count > 0))
            { return false; }
            return true;
        }
        /// <summary>
        /// This command is responsible for inserting an expression block anywhere in the tree, even the start.  It places the block
        /// after the given one and refreshes the tree, keeping the current view projection.
        /// 
        /// Afterwards the options and then the script of the new block are opened so editing can happen right away.
        /// </summary>
        public IFeatureTrackBlockViewModel InsertCustomExpression(IFeatureTrackBlockViewModel last, string script, bool recordJournal = false)
        {
            var physics = last as IFeatureTrackDropZoneBlockViewModel;
            // A drop zone stands for the block it belongs to; its drop indicator is hidden and the
            // insert goes after the main block.
            if (physics != null)
            {
                physics.ShowDrop = false;
                last = physics.MainItem;
            }
            if (recordJournal)
            {
                Actions.ReplayInsertScriptAction.Instance.Record(script, last.JournalId);
            }
            // Refresh can move the view, so the projection is saved and put back afterwards.
            var projection = OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveView.Projection;
            InsertCustomBlockCommand.UndoAndExecute(last, script, this, false);
            this.Refresh(false);
            OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveView.Projection = projection;
            // The new block follows the given one, so it is read from NextBlock after the refresh.
            IFeatureTrackBlockViewModel next = last.NextBlock;
            // Windows messages are pumped for about 100 ms so the new block's view exists before
            // its options open, then up to 200 ms in total before the script opens.
            DateTime d = DateTime.Now;
            while ((DateTime.Now - d).TotalMilliseconds < 100)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            next.ShowOptions = true;
            while ((DateTime.Now - d).TotalMilliseconds < 200)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            next.ScriptOpen = true;
            return next;
        }

		/// <summary>
		/// Done once a complete user action is completed.  this is when the undo step for the operation gets placed in the tree.
		/// </summary>
        /// <param name="temp">The auxillary undo step.</param>
        /// <param name="step">The main undo step of the edit.</param>
        /// <param name="name">The name of the step.</param>
        /// <param name="addToLast">Can choose to merge the steps with the last feature track block instead of executing new ones.</param>
		public void CommitUndoSteps(IFeatureTrackUndoStep temp, IFeatureTrackUndoStep step, string name, bool addToLast)
        {
            // No undo steps are filed while a file is loading.
            if ((bool)this.FileLoading)
            {
                return;
            }
            // While a sketch is opening, a step without its own replay block belongs to the block
            // already being built.
            if (OpeningSketch && step.ReplayBlock == null)
            { addToLast = true; }
            // During an active sketch every non-empty step is collected into the pending step;
            // empty placeholders are dropped so they never reach the tree.
            if (_currentStep != null && ActiveSketchBlock != null)
            {
                if (temp is not EmptyFeatureTrackUndoStep)
                {
                    _currentStep.Add(temp);
                }
                if (step is not EmptyFeatureTrackUndoStep)
                {
                    _currentStep.Add(step);
                }
                return;
            }
            // Merging into a pending step adds both steps as they are, empty ones included.
            if (addToLast && _currentStep != null)
            {
                _currentStep.Add(temp);
                _currentStep.Add(step);
                return;
            }
            else if (addToLast)
            {
                // With no pending step, merging goes into the undo state of the active block; a
                // block that cannot update takes nothing.
                if (!(ActiveBlock is IFeatureTrackUpdateable updateable))
                {
                    { return; }
                }
                var undoState = updateable.GetUndoState();
                if (undoState == null)
                { return; }
                // Mergeable is read before MergeToLast in case the merge changes the step.
                bool mergeable = step.Mergeable;
                undoState.MergeToLast(temp, step);
                // A step that cannot be merged cleanly invalidates all later model states, so each
                // downstream block is cleared and the tree refreshed.
                if (!mergeable)
                {
                    foreach (var v in ActiveBlock.GetForwardFlattened(false, false, false))
                    {
                        (v as IOblaLioFeatureTrackBlockViewModel)?.GetUndoState()?.ClearModelState(true);
                        Refresh(false);
                    }
                }
            }
            else if (step.ReplayBlock != null)
            {
                if (!(step.ReplayBlock is IFeatureTrackUpdateable updateable))
                { return; }
                // A block being debugged gets its view updated and its debug marker cleared before
                // the run completes, so its state change is seen once.
                if (this._debuggingBlock != null)
                {
                    var debuggingBlockView = (this._debuggingBlock as IScriptBlock).__ScriptMoniker.GetBlockMoniker().Resolve(this.Context) as IOblaLioFeatureTrackBlockViewModel;
                    (debuggingBlockView as IFeatureTrackBlockViewBase)?.UpdateAfterRun();
                    _debuggingBlock = null;
					debuggingBlockView?.OnStateChange(true);
				}
                updateable.OnRunComplete(temp, step, false);

            }
            else
            {
                // An ordinary edit is held as pending and later placed in the tree by other code.
                _currentStep = step;
                _currentTemp = temp;
            }
        }

		/// <summary>
		/// Returns true when there is a sketching operation in progress.  
		/// </summary>
        public bool CanCurrentCommandEndSketch()
        {
            if (Session.Current.CurrentCommand == null)
                return false;
            return (Session.Current.CurrentCommand as ICommandReplayable)?.GetExecutableCommand() is ISketchCommandInitializer;
        }

        /// <summary>
        /// Run from a block forward.
        /// </summary>
        public void SetRunFrom(OblaLio.Scripting.IBlockBase block, bool undo)
        {
            this._runManager.SetRunFromBlock(block, undo);

        }
		/// <summary>
		/// Set a function that can be called to do a manual update of the non block parameters at certain times.
		/// </summary>
        public void SetUpdateTool(OblaLio.Scripting.IBlockBase block, Func<bool> update, int loopCount)
        {
            this._runManager.SetUpdateTool(block, update, loopCount);

        }
		/// <summary>
		/// All the blocks currently in the tree.
		/// </summary>
        public ICollection<IBlockBase> GetAllBlocks()
        {
            return this.StartBlock.GetForwardFlattened(false, false, true).OfType<OblaLio.UserInterface.IFeatureTrackUpdateable>().Select(b => b.Block).ToList();
        }

		/// <summary>
		/// The selected blocks in the tree.
		/// </summary>
        public ICollection<IBlockBase> GetSelectedBlocks()
        {
            return this.StartBlock.GetForwardFlattened(false, false, true).Where(b => b.Selected).OfType<OblaLio.UserInterface.IFeatureTrackUpdateable>().Select(b => b.Block).ToList();
        }
		/// <summary>
		/// The selected parameter blocks in the tree.
		/// </summary>
        public ICollection<IBlockBase> GetSelectedParameters()
        {
            return this.StartParameter.GetForwardFlattened(false, false, true).Where(b => b.Selected).OfType<OblaLio.UserInterface.IFeatureTrackUpdateable>().Select(b => b.Block).ToList();
        }
        public IOptimizationControl GetOptimizationControl(IBlockBase block)
        {
            return _optimizationControls.TryGetValue(block, out IOptimizationControl control) ? control : null;
        }
		/// <summary>
		/// Collects the current value of every expression block and parameter by name.
		/// </summary>
        public IOptimizationState GetCurrentState()
        {
            var dictionary = new Dictionary<string, object>();
            foreach (var a in GetAllBlocks().OfType<IExpressionBlock>())
            {
                dictionary[a.__Name] = a.__Value;
            }
            // Parameters are read after expression blocks, so a parameter wins when both share a
            // name; a non-expression parameter stores null.
            foreach (var v in this.StartParameter.GetForwardFlattened(true, false, false).OfType<IFeatureTrackBlockParameterViewModel>())
            {
                dictionary[v.Block.__Name] = (v.Block as IExpressionBlock)?.__Value;
            }
            return new OptimizationState(dictionary);
        }
        public IOptimizationControl GetCreateOptimizationControl(IBlockBase block)
        {
            if (_optimizationControls.TryGetValue(block,out IOptimizationControl ret))
            {
                return ret;
            }
            // Controls are created once per block and reused on later calls.
            _optimizationControls[block] = ret = new OptimizationControl();
            return ret;
        }
        public void CommitEndingSketchStep(IList<IFeatureTrackSketchUndoStep> sketchSteps)
        {
            _sketchingCommands = sketchSteps;

        }

        public void EndScriptDebug(IScriptResult result)
        {
            ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                // The debugged block's view is found again through its moniker, since the view can
                // have been rebuilt during the run.
                var debuggingBlockView = (_debuggingBlock as IScriptBlock)?.__ScriptMoniker
                    ?.GetBlockMoniker()
                    ?.Resolve(this.Context) as IOblaLioFeatureTrackBlockViewModel;
                var methodView = debuggingBlockView as IFeatureTrackBlockMethodViewModel;
                // If nothing is being debugged, or its view is gone or its script closed, the
                // debug state is just cleared.
                if (_debuggingBlock == null || debuggingBlockView == null || (!debuggingBlockView.ScriptOpen))
                {
                    _debuggingBlock = null;
                    return;
                }
                if (Session.Current == null || Session.Current.CurrentCommand == null)
                { return; }
                Exception exception = null;
                if (result.HasError)
                {
                    // A script the user aborted is ended without an error so it is not reported as
                    // a failure.
                    if (!(result.Error.Exception?.InnerException is InterpreterContracts.Exceptions.ScriptAbortedException))
                    {
                        exception = new Exception(result.Error.Message);
                    }
                }
                // __EndDebug is given the exception first, and the field is cleared after, so
                // __Error is read from a finished block.
                _debuggingBlock.__EndDebug(exception);
                var block = _debuggingBlock;
                _debuggingBlock = null;
                if (string.IsNullOrEmpty(block.__Error))
                {
                    debuggingBlockView?.UpdateAfterRun();
                    //Deferring EndCommand stuff to the end of main thread loop. This is to stop EndScriptDebug from calling
                    //anything else and causing a race condition.
                    ScriptHelper.ExecuteAllOnMainThread(() =>
                    {
                        Session.Current.EndCommand(false, true);
                        return;
                    });

                    // A successful post-sketch block ends the sketch, so the active sketch block
                    // is left and cleared.
                    if (debuggingBlockView.Parent is IFeatureTrackSketchBlockViewModel parent
                        && parent.PostSketchBlock == debuggingBlockView)
                    {
                        if (this.ActiveSketchBlock != null)
                        {
                            this.ActiveSketchBlock.InSketch = false;
                        }
                        ActiveSketchBlock = null;
                    }
                }
                else
                {
                    // A failed run aborts the command, rolls the sketch back, and clears every
                    // model state from the sketch forward so later blocks regenerate.
                    ScriptHelper.ExecuteAllOnMainThread<bool>(() => Session.Current.AbortCommand(true, false));
                    debuggingBlockView?.UpdateAfterRun();
                    // Rollback only applies to blocks inside a sketch; others stop after the view
                    // update.
                    var sketchBlock = debuggingBlockView.Parent as IFeatureTrackSketchBlockViewModel;
                    if (sketchBlock == null)
                    { return; }
                    _runManager.Undo(sketchBlock, false);
                    var fullState = sketchBlock?.GetUndoState();
                    while (fullState != null)
                    {
                        fullState.ClearModelState(false);
                        fullState = fullState.NextBlock?.GetUndoState();
                    }
                    // A method block is regenerated after rollback so its output matches the
                    // restored model.
                    if (methodView != null)
                    {
                        ForceRegenerate(methodView as IFeatureTrackBlockViewModel, false);
                    }

                    if (this.ActiveSketchBlock != null)
                    {
                        this.ActiveSketchBlock.InSketch = false;
                    }
                    ActiveSketchBlock = null;
                    Refresh(false);
                }
            });
        }

        /// <summary>
        /// Check to see if a code chunk can indeed be run as a block.  This lets users who are still typing to not see modal popups
        /// when they have not yet completed a proper entry.
        /// </summary>
        public bool TryCreateBlock(string script, out IScriptResult result)
        {
			var content = this.ScriptEnvironment.Interpreter.CompileScript(script);
            // A single assignment whose name is already taken yields a compile-only result and no
            // block, so the run never silently renames it.
            if (content.GetExpression(1) is IAssignmentStatement statement)
            {
                if (statement.Next == null)
                {
                    var name = statement.Names?.FirstOrDefault() ?? statement.DottedNames?.FirstOrDefault()?.FirstOrDefault();
                    if (name != null)
                    {
                        // GetFreeName returns a different name when the one given is in use.
                        if (Context.BlockTracker.GetFreeName(name) != name)
                        {
                            result = new ScriptResult(content, null, null);
                            return false;
                        }
                    }
                }
            }
            _tempScripter = new ManualScripter{OverwriteName = true, Name = "Custom", Script = script};
            result = ScriptEnvironment.RunBlock(null, script, "Custom");
            // The run clears _tempScripter when it creates the block, which is how success is
            // detected here.
            if (_tempScripter == null)
            {
                return true;
            }
            _tempScripter = null;
            return false;
        }
		/// <summary>
		/// Collapse all block and parameter open states to make the tree easy to view.
		/// </summary>
        public void CloseAll()
        {
            foreach (var b in StartBlock.GetForwardFlattened(false, false, true))
            {
                b.ScriptOpen = false;
                b.OutputParametersOpen = false;
                b.ParameterOpen = false;
                b.InfoOpen = false;
            }
        }

		/// <summary>
		/// Get the selected blocks of same type in flattened forward order.  
		/// </summary>
        public IList<IFeatureTrackBlockViewModel> GetSelected(IFeatureTrackBlockViewModel seed)
        {
            List<IFeatureTrackBlockViewModel> selected;
            switch(FeatureTrackBlockHelper.GetBlockType(seed))
            {
                case FeatureTrackBlockHelper.BlockType.Parameter:
                    selected = StartParameter.GetForwardFlattened(false, false, false).Where(b => b.Selected || b == seed)
                        .ToList();
                    // The seed is always part of the result, put first when it is not selected.
                    if (!selected.Contains(seed))
                    { selected.Insert(0, seed); }
                    return selected;
                case FeatureTrackBlockHelper.BlockType.ExecutableBlock:
                case FeatureTrackBlockHelper.BlockType.NonExecutableBlock:
                    selected = StartBlock.GetForwardFlattened(false, false, false).Where(b => b.Selected || b == seed)
                        .ToList();
                    if (!selected.Contains(seed))
                    { selected.Insert(0, seed); }
                    return selected;

            }
            // Seeds of any other block type give an empty list.
            return new List<IFeatureTrackBlockViewModel>();
        }


        /// <summary>
        /// Finds the block, or else the parameter, with the given journal index.
        /// </summary>
        public IFeatureTrackBlockViewModel GetFromIndex(int index)
        {
            // Main blocks are searched before parameters, so a journal id used in both returns the
            // block.
            return this.StartBlock.GetForwardFlattened(false, false, true).FirstOrDefault(b => b.JournalId == index) ?? this.StartParameter.GetForwardFlattened(false, false, true).FirstOrDefault(b => b.JournalId == index);
        }

        /// <summary>
        /// Called when the document completes a major file load command or after a paste on fix command.  This is where we decide 
        /// if the blocks were poorly deserialized and we fix up the block view models to refer to actual view models.
        /// </summary> 
        public void CompleteDeserialization(IFeatureTrackBlockViewModel block, bool refresh)
        {
            // The view list is rebuilt to hold only the new start block and its drop zone.
            this.BlockViews.Clear();
            this.BlockViews.Add(StartBlock = block as IFeatureTrackBlockViewModel);
            this.BlockViews.Add(StartBlock.DropZone as IFeatureTrackBlockViewModel);
            if (refresh)
            {
                Refresh(false);
            }
            foreach (var bl in block.GetForwardFlattened(false, false, true))
            {
                // Blocks that deserialized in a bad state are marked as loaded before they are
                // completed.
                if (bl.State == UndoState.Error)
                {
                    bl.Loaded = true;
                }
                (bl as IOblaLioFeatureTrackBlockViewModel)?.SetComplete();
            }
            this.Context.BlockFactory.OnOpen();
        }
    }
    #endregion
}
