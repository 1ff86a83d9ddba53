/*
 * Decides what happens to the pending recording state (_currentScripter, _currentStep,
 * _currentTemp, plus _tempScripter and _sketchingCommands) when a command is finalized. Depending
 * on the command and on that state, the state is merged into the active block's last undo state,
 * dropped, rolled back with a warning, or turned into a new block in the feature track. Every
 * rollback runs inside Session.Current.RollFeatureTrackAction, calling FeatureTrackPrepareBranch
 * before FeatureTrackUndo on the step and temp pair. A new block is placed through
 * InsertBlockCommand.UndoThenExecuteCommand and then bound to the step via OnRunComplete. Most
 * paths clear the three pending fields before returning, but some return early and leave them set.
 */
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.Properties;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using CommandFinalizedEventArgs = OblaLio.SessionCore.CommandFinalizedEventArgs;
using RollDirection = OblaLio.UserInterface.RollDirection;
using Task = OblaLio.Task;

namespace Melmedex.HistoryTracking.Managers
{
    public partial class FeatureTrackManager : Disposable, IOblaLioFeatureTrackManager, IFeatureTrackManager, IFeatureTrackCommandManager, IFeatureTrackBlockManager, IFeatureTrackParameterManager
    {
        /// <summary>
        /// Records the command that was finalized to this manager's <see cref="Document"/>'s parallel feature track.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">An <see cref="OblaLio.SessionCore.CommandFinalizedEventArgs"/> describing the command that was finalized.</param>
        private void DoRecord(object sender, CommandFinalizedEventArgs e)
        {
            // Only the document shown in the active host window is recorded. Events for any other
            // document, or events with no command, return at once and leave the pending fields
            // set.
            if (Document != (InteractionWindow.ActiveWindow as IHostWindow)?.Document || e.Command == null) return;
            // While a file is loading, the event is ignored and the pending state is kept.
            if (FileLoading) return;
            if (_currentScripter != null && _currentScripter.MergeHistoryTracking)
            {
                // In merge mode the step and temp are folded into the active block's last undo
                // state, so no new block is created. If the active block is not updateable or has
                // no undo state, the method returns and the pending fields stay set.
                IFeatureTrackUndoState state = (this.ActiveBlock as IFeatureTrackUpdateable)?.GetUndoState();
                if (state == null)
                    return;
                state.MergeToLast(_currentTemp, _currentStep);
                _currentScripter = null;
                _currentStep = null;
                _currentTemp = null; 
                return;
            }

            // This branch clears the pending state but does not return. The later checks still
            // run, including AllowFeatureTrackCommand and progenitor recording, but no block is
            // created because both the scripter and the step are now null.
            if (e.Command is IIgnoreUndoCommand) 
            {
                _currentScripter = null;
                _currentStep = null;
                _currentTemp = null;
            }

            // If import and update was not done.
            if (OblaLio.UserInterface.Session.Current.ScriptingContext.FileImporting)
            {
                // During a scripting file import, the pending state is discarded without recording
                // anything.
                _currentScripter = null;
                _currentStep = null;
                _currentTemp = null;
                return;
            }
            //If Deferred command
            if (OblaLio.UserInterface.Session.Current.IsDeferredCommand)
            {
                // Deferred commands return without clearing, so the pending step and scripter are
                // still set when DoRecord next runs.
                return;
            }

            //Check for errors
            bool recordFailed = !IsSketching && _currentScripter != null && !(_currentScripter is IPhysicsScripter) && (string.IsNullOrEmpty(_currentScripter.Script) || _currentScripter.Script.Contains("# Record Failed") ||
                                                                                      _currentScripter.Script.Contains("# Record failed") || 
                                                                                      _currentScripter.Script.Contains("# System failure: cannot generate record script selection") ||
                                                                                      _currentScripter.Script.Contains("#Error") || _currentScripter.Script.Contains("# Error"));

           
            // user needs to be able to contiune editing geometry
            if ((!AllowFeatureTrackCommand() || recordFailed))
            {
                // This path is reached when AllowFeatureTrackCommand refuses, or when recordFailed
                // is set. recordFailed means: not sketching, and a non-physics scripter whose
                // script is empty or contains one of the error markers, for example a script
                // containing "# Error". The step and temp are undone together inside the roll
                // action, so the model returns to its state before the command.
                Session.Current.RollFeatureTrackAction(RollDirection.Undo,
                   () =>
                   {
                       UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                       UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep> { _currentStep, _currentTemp});
                   });

                // Unlike the start-block rollback further down, this path also removes the future
                // undo steps that remain after the undo.
                UndoManagerBase.Instance.RemoveFutureSteps(null);

                ApplicationManager.Application.ReportStatus(Resources.FeatureTrackNotSupportedErrorDisco, StatusMessageType.Warning, null);
                // _currentErrors is cleared only here and on the empty-scripter delta rollback
                // below.
                _currentErrors = null;
                _currentStep = null;
                _currentTemp = null;
                _currentScripter = null;
                return;
            }

            // Check for physics
            // Ignore physical commands for now
            if (_currentScripter is IPhysicsScripter)
            {
                // Physics scripters are excluded from recordFailed, so they reach this point. They
                // are replaced by an EmptyScripter, and their script is never recorded.
                _currentScripter = new EmptyScripter();
            }

            // Dropped commands are: replays, custom commands flagged IgnoreFeatureTracking,
            // commands flagged Ignore, and command arrays in which every child is flagged Ignore.
            // Because All is true on an empty sequence, a command array with no commands is also
            // dropped.
            if (e.Command is OblaLio.IReplayCommand || (e.Command as ICustomCommand)?.IgnoreFeatureTracking == true || (e.Command as IIgnoreFeatureTrackRecord)?.Ignore == true || (e.Command as ICommandArrayCommand)?.Commands.All(p=> { IIgnoreFeatureTrackRecord ignoreCommand = p as IIgnoreFeatureTrackRecord; return ignoreCommand != null && ignoreCommand.Ignore; } ) == true)
            {
                // we set these to null to keep them from being recorded
                _currentStep = null;
                _currentTemp = null;
                _currentScripter = null;
                Refresh();
                return;
            }
            // A manual scripter whose whole script, after trimming, is exactly "#ignore" is
            // dropped. For example "  #ignore\n" matches, but "#ignore this" does not.
            if (_currentScripter is ManualScripter && _currentScripter.Script.Trim() == "#ignore")
            {
                _currentStep = null;
                _currentTemp = null;
                _currentScripter = null;
                Refresh();
                return;
            }
            

            // Ignore physical commands for now
            if (_currentScripter is IPhysicsScripter)
            {
                _currentScripter = new EmptyScripter();
            }
            
            // An EmptyCommandInitializer is kept only when its Command is the command being
            // finalized. Otherwise it is discarded, so it is never bound to this command's step.
            EmptyCommandInitializer ie = _currentScripter as EmptyCommandInitializer; 
            if (ie != null && ie.Command != e.Command)
            {
                _currentScripter = null;
            }
            // Commands that report progenitors have them recorded before any block is inserted,
            // whatever happens on the paths below.
            ICreatedMapTrackerCommand mapTrackerCommand = e.Command as ICreatedMapTrackerCommand;
            if (mapTrackerCommand != null)
            {
                RecordProgenitors(mapTrackerCommand.Progenitors, true);
            }
            // Starting from ActiveBlock, this climbs to the parent for as long as the block is the
            // last feature-track child of that parent. Example: if the active block is the last
            // child of a group, and that group is not its own parent's last child, the insertion
            // point becomes the group. The climb stops at a block with no parent.
            var activeBlock = this.ActiveBlock;
            while (activeBlock.Parent != null && activeBlock.Parent.Children.OfType<IOblaLioFeatureTrackBlockViewModel>().LastOrDefault() == activeBlock)
                activeBlock = activeBlock.Parent;
            // While the start block is waiting for an update, any pending work is treated as a
            // failed initial import. It is rolled back, and the user is offered an update from the
            // source CAD.
            if (StartBlock.State == RalvoLio.ViewModels.Script.UndoState.RegenerationRequired)
            {
                // If nothing is pending, the code falls through to normal recording even while
                // regeneration is required.
                if (_tempScripter != null || _currentStep != null || _currentScripter != null)
                {
                    // The result starts as No. So when only a scripter is pending, or only
                    // _tempScripter, no dialog is shown, no update runs, and the pending fields
                    // are simply cleared.
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.No;
                    if (_currentStep != null)
                    {
                        Session.Current.RollFeatureTrackAction(RollDirection.Undo,
                       () =>
                       {
                           UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                           UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep> { _currentStep, _currentTemp });
                       });
                        // The dialog appears only after a pending step has been rolled back.
                        result = System.Windows.Forms.MessageBox.Show("Initial import failed. Update from source CAD now?", "Feature Tracking", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    _currentStep = null;
                    _currentTemp = null;
                    _currentScripter = null;

                    // UpdateCAD runs only when the user answers Yes. Either way the method returns
                    // without recording.
                    if (result == System.Windows.Forms.DialogResult.Yes)
                        this.UpdateCAD(this, null);
                    return;
                }
            }

            // track CAD import when feature track is generated initially
            if (_tempScripter != null && _currentStep != null)
            {
                // restore scripter context for CAD import
                _currentScripter = _tempScripter;
                // The import scripter overwrites any pending scripter, but only when a step
                // exists. Otherwise _tempScripter stays set for a later event.
                _tempScripter = null;
            }

            // Record step
            if (_currentStep != null && _currentScripter == null)
            {
                // if this is a geometry repair command, we are OK with the empty scripter
                if (!ApplicationHelper.Instance.IsDisco || ScriptEnvironment.TrackingState == FeatureTrackTrackingState.Suspended)
                {
                    // after the comparison above, we know there is a problem...
                    Session.Current.RollFeatureTrackAction(RollDirection.Undo,
                   () =>
                   {
                       UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                       UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep> { _currentStep, _currentTemp });
                   });

                    ApplicationManager.Application.ReportStatus(ApplicationHelper.Instance.IsDisco ? Resources.HistoryTrackingNotSupportedError : Resources.FeatureTracksNotSupportedError, StatusMessageType.Warning, null);
                }
                else
                {
                    // The method re-enters with the same event so that every earlier check runs
                    // again, now with both a scripter and a step pending. The recursive call does
                    // its own cleanup, so this call returns immediately.
                    _currentScripter = new EmptyScripter();
                    DoRecord(sender, e);
                    return;
                }
            }
            else if (_currentScripter != null && _currentStep == null)
            {
                // A script was recorded, but no step was recorded.
                // This means that the script block should have no effect on the model.
                // Examples: Extrude of 0mm, ProSelectCommand, SelectCommand, SetSceneEditFeatureCommand
                if (IsSketching || _currentScripter.Script == "pass" || string.IsNullOrEmpty(_currentScripter.Script))
                {
                    _currentScripter = null;
                    _currentStep = null;
                    _currentTemp = null;
                    return;
                }

                // The EmptyCommand name comes from the scripter, then from the command, then falls
                // back to "Empty". Example: a scripter with no Name, for a command named "Select",
                // gives "Select".
                string name = _currentScripter.Name;
                if (string.IsNullOrEmpty(name))
                {
                    name = e?.Command?.Name;
                    if (string.IsNullOrEmpty(name))
                    {
                        name = "Empty";
                    }
                }
                
                
                Session.Current.ExecuteCommand(
                        new EmptyCommand(name));
            }
            else if (_currentScripter != null && _currentStep != null)
            {
                // A step was also recorded.
                // This means that the script block should be bound to the model step.
                // Examples: Translate, Line, Check material geometry

                // Handle sketching case, when we are updating live.
                IFeatureTrackSketchUndoStep step = _currentStep as IFeatureTrackSketchUndoStep;
                // For sketch steps no block is inserted here. A sketch initializer binds the
                // scripter and the active sketching datum to the step and ends any open sketch.
                // Otherwise the step is rolled back (MultiGeometry case), or one script step is
                // undone, with a warning in both cases.
                if (step != null)
                {
                    ISketchCommandInitializer initializer = _currentScripter as ISketchCommandInitializer;
                    if (initializer != null)
                    {
                        step.Scripter = _currentScripter;
                        step.Datum = InteractionWindow.ActiveWindow.ActiveDatumForSketching;
                        if (_sketchingCommands != null)
                        {
                            EndSketch();
                            _sketchingCommands = null;
                        }
                    }
                    else if (_sketchingCommands != null)
                    {
                        // We're a MultiGeometry block.
                        Session.Current.RollFeatureTrackAction(RollDirection.Undo,
                       () =>
                       {
                           UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                           UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep> { _currentStep, _currentTemp });
                       });
                        ApplicationManager.Application.ReportStatus(ApplicationHelper.Instance.IsDisco ? Resources.HistoryTrackingNotSupportedError : Resources.FeatureTracksNotSupportedError, StatusMessageType.Warning, null);
                        _sketchingCommands = null;
                    }
                    else
                    {
                        // It must be delayed, so we'll just undo the feature track change
                        Session.Current.ScriptingContext.ScriptUndo(1);
                        // After ScriptUndo(1), the future undo steps are removed, as on the
                        // rollback path near the top.
                        UndoManagerBase.Instance.RemoveFutureSteps(null);
                        ApplicationManager.Application.ReportStatus(ApplicationHelper.Instance.IsDisco ? Resources.HistoryTrackingNotSupportedError : Resources.FeatureTracksNotSupportedError, StatusMessageType.Warning, null);
                    }
                }
                else
                {
                    IFeatureTrackBlockViewBase viewModel = null;
                    IBlockBase block = null;
                    MeasureCommandInitializer measureCommandInitializer = _currentScripter as MeasureCommandInitializer;
                    // When the command is a measure command, the block is built here as a method
                    // block, so viewModel and block are already set. TryCreateScriptBlock further
                    // down is then skipped.
                    if (measureCommandInitializer != null)
                    {
                        // some measure commands return a value; wrap the script in a method block that returns it
                        string[] lines = _currentScripter.Script.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                        StringBuilder newScript = new StringBuilder();
                        // If the last line does not already begin with "return" followed by
                        // whitespace, "return " is put in front of it. Example: "a =
                        // 1\nMeasureDistance(x)" becomes "a = 1\nreturn MeasureDistance(x)".
                        if (lines.Length > 0 && !Regex.Match(lines.Last().Trim(), "^return\\s").Success)
                        {
                            for (int i = 0; i < lines.Length; i++)
                            {
                                string line = lines[i]; 
                                if (i < lines.Length - 1)
                                {
                                    newScript.AppendLine(line);
                                }
                                else
                                {
                                    newScript.AppendLine("return " +line);
                                }
                            }
                        }
                        else
                        {
                            newScript.Append(_currentScripter.Script);
                        }

                        // The method block is named from ValueName plus "1", for example
                        // "Distance1". The fourth argument is true only when a ValueType is set.
                        // If creation fails, or the result is not an expression block, the method
                        // returns without clearing the pending fields.
                        if (this.ScriptEnvironment.FeatureTrackContext.BlockFactory.TryCreateMethodBlock(newScript.ToString(), measureCommandInitializer.ValueName + "1", false, measureCommandInitializer.ValueType != null, out viewModel, out block))
                        {
                            IExpressionBlock expressionBlock = block as IExpressionBlock;
                            if (expressionBlock == null)
                            {
                                return;
                            }
                            // The expression block is given the measure's value type and then run
                            // outside a command.
                            expressionBlock.__ValueTypeOverride = measureCommandInitializer.ValueType;
                            expressionBlock.__RunOutsideCommand();
                        }
                        else
                        {
                            return;
                        }
                    }

                    if (_currentScripter is EmptyScripter)
                    {
                        // When the active block is a simulation block, the block before it
                        // supplies the document state that is compared below.
                        IFeatureTrackUpdateable fuc = ActiveBlock as IFeatureTrackUpdateable;
                        IFeatureTrackSimulationBlockViewModel sim = ActiveBlock as IFeatureTrackSimulationBlockViewModel;
                        if (sim != null)
                        {
                            fuc = sim.PreviousBlock as IFeatureTrackUpdateable;
                        }
                        // we might be able to avoid an active switch even with an empty scripter, if
                        // the document we are about to change is exactly the same as the document we started with.
                        if (fuc != null && ScriptEnvironment.TrackingState != FeatureTrackTrackingState.Disco)
                        {
                            ICollection<IEvaluation> deletions = new List<IEvaluation>();
                            ICollection<IEvaluation> updates = new List<IEvaluation>();
                            ICollection<IEvaluation> creations = new List<IEvaluation>();
                            
                            // let's gather the delta
                            fuc.DocumentState.GetChanges(deletions, creations, updates, false);
                            // that's the comparison
                            if (deletions.All(e1 => !(e1 is IUntracked)) && creations.All(e2 => !(e2 is IUntracked)) && updates.All(e3 => !(e3 is IUntracked)) && deletions.Count() + creations.Count() + updates.Count() > 0)
                            {
                                Session.Current.RollFeatureTrackAction(RollDirection.Undo,
                               () =>
                               {
                                   UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                                   UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep> { _currentStep, _currentTemp });
                               });

                                UndoManagerBase.Instance.RemoveFutureSteps(null);

                                ApplicationManager.Application.ReportStatus(Resources.FeatureTrackNotSupportedErrorDisco, StatusMessageType.Warning, null);
                                _currentErrors = null;
                                _currentStep = null;
                                _currentTemp = null;
                                _currentScripter = null;
                                return;
                            }
                        }

                        // With no undo state on the active block, the method returns and keeps the
                        // pending fields.
                        if ((ActiveBlock as IFeatureTrackUpdateable)?.GetUndoState() == null)
                            return;

                        // While a journal is running, steps whose name contains "History Tracking"
                        // are dropped.
                        if (JournalManager.Instance.IsJournalRunning && _currentStep.Name.Contains("History Tracking"))
                        {
                            // turn off the History Tracking while journaling is running
                            _currentScripter = null;
                            _currentStep = null;
                            _currentTemp = null;
                            return;
                        }

                        // Not all steps are from commands, so wrap this in a command that is not replayed.
                        Session.Current.ExecuteNoReplayCommand(_currentStep.Name,
                            new Task(() =>
                            {
                                IFeatureTrackBlockViewBase scriptView; IBlockBase scriptBlock;
                                // The "H" variant with the flags set is used here, as it is for
                                // NonModelChangingAttribute scripters below.
                                if (Context.BlockFactory.TryCreateScriptBlock("pass", _currentStep.Name, out scriptView, out scriptBlock, true, "H", true, true, true))
                                {
                                    if(!(scriptView is IOblaLioFeatureTrackBlockViewModel stepViewModel))
                                    {
                                        return;
                                    }

                                    // The last argument is true when any block ahead of
                                    // activeBlock, other than a simulation block, is a root block
                                    // or is not waiting for regeneration. When a simulation block
                                    // is split to make room, it is returned through the out
                                    // parameter and then completed with empty steps.
                                    Commands.InsertBlockCommand.UndoThenExecuteCommand(stepViewModel, scriptBlock,
                                        activeBlock, false, this,
                                        activeBlock.GetForwardFlattened(false).Any(
                                            b => !(b is IFeatureTrackSimulationBlockViewModel) && (b.Parent == null || b.State != RalvoLio.ViewModels.Script.UndoState.RegenerationRequired)),
                                        out IFeatureTrackUpdateable simulationUpdateable);
                                    stepViewModel.OnRunComplete(_currentTemp, _currentStep, true);
                                    // activeBlock moves to the new block, so that the simulation
                                    // check below looks forward from it.
                                    activeBlock = stepViewModel;
                                    if (simulationUpdateable != null)
                                    {
                                        // We are breaking the Simulation block to get our block forward.
                                        // Need to adjust the state manually.
                                        simulationUpdateable.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
                                    }
                                }

                                // If no simulation block lies ahead of the new block, a block
                                // named "Simulation" is created after it and completed with empty
                                // steps.
                                if (!activeBlock.GetForwardFlattened(true, false, true).Any(b => b is IFeatureTrackSimulationBlockViewModel))
                                {
                                    // if we don't already have a simulation block, create one and update it. This
                                    // will ensure all record/temp steps are set up to go forward past the active block when
                                    // the user undos and update
                                    if (Context.BlockFactory.TryCreateSimulationBlock("Simulation", out scriptView, out scriptBlock))
                                    {
                                        if (!(scriptView is IOblaLioFeatureTrackBlockViewModel stepViewModel))
                                        {
                                            return;
                                        }
                                        Commands.InsertBlockCommand.UndoThenExecuteCommand(stepViewModel, scriptBlock,
                                            activeBlock, false, this,
                                            activeBlock.GetForwardFlattened(false).Any(
                                                b => !(b is IFeatureTrackSimulationBlockViewModel) && (b.Parent == null || b.State != RalvoLio.ViewModels.Script.UndoState.RegenerationRequired)),
                                            out IFeatureTrackUpdateable simulationBlock);
                                        stepViewModel.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
                                    }
                                }
                            }
                            ));
                        _currentTemp = null; _currentStep = null; _currentScripter = null;
                        return;
                    }

                    // Recording a block during replay is refused: the step is rolled back and a
                    // warning is shown.
                    if (ScriptEnvironment.TrackingState == FeatureTrackTrackingState.Replay)
                    {
                        // Can't be doing this during replay.
                        Session.Current.RollFeatureTrackAction(RollDirection.Undo,
                       () =>
                       {
                           UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                           UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep> { _currentStep, _currentTemp });
                       });
                        ApplicationManager.Application.ReportStatus(ApplicationHelper.Instance.IsDisco ? Resources.HistoryTrackingNotSupportedError : Resources.FeatureTracksNotSupportedError, StatusMessageType.Warning, null);
                        _currentScripter = null;
                        _currentStep = null;
                        _currentTemp = null;
                        return;

                    }

                    // real stuff
                    bool isSpecial = _currentScripter.GetType().GetCustomAttribute<NonModelChangingAttribute>() != null;
                    // isSpecial is true when the scripter's type carries
                    // NonModelChangingAttribute. It selects "H" and sets the two flags after it,
                    // instead of "B" with false. The block name falls back to the command name
                    // only when the scripter's Name is null, not when it is empty.
                    if(viewModel == null)
                    { 
                        if (!ScriptEnvironment.FeatureTrackContext.BlockFactory.TryCreateScriptBlock(_currentScripter.Script, _currentScripter.Name ?? e.Command.Name, out viewModel, out block, true, isSpecial ? "H" :"B", isSpecial, isSpecial, false))
                        {
                            return;
                        }
                    }
                  
                    // A view model that is not a feature-track block view model ends the method
                    // without clearing the pending fields.
                    if (!(viewModel is IOblaLioFeatureTrackBlockViewModel featureTrackBlockViewModel))
                    {
                        return;
                    }

                    featureTrackBlockViewModel.Image = _currentScripter.Image;
                    featureTrackBlockViewModel.ImageKey = Session.Current.ScriptingContext.GetImage(_currentScripter);

                    // For scripters marked IIgnoreIdTracking, ID tracking is switched off on the
                    // block, but only when the block is a read-only script block.
                    if (_currentScripter is IIgnoreIdTracking)
                    {
                        if (block is OblaLio.Scripting.IReadonlyScriptBlock rsb)
                            rsb.__TrackingEnabled = false;
                    }

                    // Local copies hold the values read here for OnRunComplete and the four-point
                    // check, even if the fields are reassigned during UndoThenExecuteCommand.
                    IFeatureTrackUndoStep currentStep = _currentStep;
                    IFeatureTrackUndoStep currentTemp = _currentTemp;
                    IScripter currentScripter = _currentScripter;
                    Commands.InsertBlockCommand.UndoThenExecuteCommand(featureTrackBlockViewModel, block, activeBlock, false, this, activeBlock.GetForwardFlattened(false).Any(b => !(b is IFeatureTrackSimulationBlockViewModel) && (b.Parent == null || b.State != RalvoLio.ViewModels.Script.UndoState.RegenerationRequired)), out IFeatureTrackUpdateable featureTrackSimulationBlockViewModel);
                    featureTrackBlockViewModel.OnRunComplete(currentTemp, currentStep, true);
                    // If inserting the block split a simulation block, that simulation block is
                    // completed with empty steps so its state stays consistent.
                    if (featureTrackSimulationBlockViewModel != null)
                    {
                        // We are breaking the Simulation block to get our block forward.
                        // Need to adjust the state manually.
                        featureTrackSimulationBlockViewModel.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
                    }

                    // four points sketch curve post-processing
                    SketchCurveModificationCommandInitializer scmci = currentScripter as SketchCurveModificationCommandInitializer;
                    // A four-point sketch curve that yields exactly one spline is grouped with the
                    // blocks that built it. The code walks back over at most KnotCount previous
                    // blocks, stopping at the first one whose script lacks "splineList", and keeps
                    // them in their original order.
                    if (scmci != null && scmci.Type == SketchCommandType.FourPoints && scmci.CurveTable.Values.Count == 1)
                    {
                        SplineCurve spline = scmci.CurveTable.Values.First().Curve as SplineCurve;
                        if (spline != null)
                        {
                            List<IFeatureTrackBlockViewModel> steps = new List<IFeatureTrackBlockViewModel>() { featureTrackBlockViewModel };
                            IFeatureTrackBlockViewModel previous = featureTrackBlockViewModel.PreviousBlock;
                            for (int i = 0; i < spline.KnotCount; i++)
                            {
                                IFeatureTrackUpdateable stepUpdateable = previous as IFeatureTrackUpdateable;
                                if (stepUpdateable == null || !stepUpdateable.Block.__Script.Contains("splineList"))
                                    break;
                                steps.Insert(0, previous);
                                previous = previous.PreviousBlock;
                            }
                            // The group is created only when all KnotCount earlier blocks were
                            // found. Example: KnotCount 4 needs four splineList blocks plus the
                            // new block, 5 in all; with 3 found, no group is made.
                            if (steps.Count == spline.KnotCount + 1)
                            {
                                CreateGroupCommand.UndoAndExecute(steps, this);
                                // The group is locked and takes the new block's image key and
                                // title.
                                if (featureTrackBlockViewModel.Parent is IOblaLioGroupBlockViewModel groupBlockViewModel)
                                {
                                    groupBlockViewModel.IsLocked = true;
                                    groupBlockViewModel.ImageKey = featureTrackBlockViewModel.ImageKey;
                                    groupBlockViewModel.Title = featureTrackBlockViewModel.Title;
                                }
                            }
                        }
                    }
                    // Focus moves to the new block after a delay of 100.
                    DelayFocus(featureTrackBlockViewModel, 100);
                }
            }

            // Paths that reach the end of the method clear all pending state and refresh, so the
            // next command starts with nothing pending.
            _currentStep = null;
            _currentTemp = null;
            _currentScripter = null;
            Refresh();
        }
    }
}
