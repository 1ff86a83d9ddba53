/*
 * Runs the blocks of a feature track and moves single blocks backward or forward through the undo
 * manager. RunLikeScript runs the whole chain from the start block as a script, and DoRegenerate
 * replays from a chosen block; both set IsRunning, bracket the work with the session's
 * interruptible-operation events and show a progress task when more than one block will run. Both
 * then step through the chain recursively, via ExecuteNextScript or ExecuteNext, until a block
 * fails, State leaves None, the session is interrupted or _runToBlock is reached. Undo and Redo
 * wrap DoUndo and DoRedo in a RollFeatureTrackAction after FeatureTrackPrepareBranch. DoUndo rolls
 * back later blocks before the given one, and DoRedo replays earlier blocks first. A block stored
 * by SetRunFromBlock is re-run once at the end of the next DoRegenerate.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using RalvoLio.ViewModels.Script.Blocks;
using InterpreterContracts;
using InterpreterContracts.Results;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Script;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Scripting
{
	public class FeatureTrackRunManager : IOblaLioReplayRunManager, IScriptReplayRunManager, IReplayBlockExecutor
	{
		/// <summary>
		/// Debugger state read by both execution loops: any value other than None stops the run
		/// after the current block, and DoRegenerate resets it to None before replaying.
		/// </summary>
		public FeatureTrackDebuggerState State
		{
			get; set;
		}

		/// <summary>
		/// True only while a block chain is executing; RunLikeScript and DoRegenerate set it and
		/// clear it again in finally blocks.
		/// </summary>
		public bool IsRunning
		{
			get; private set;
		}

		public FeatureTrackRunManager(IFeatureTrackManager manager)
		{
			// The cast yields null when the supplied manager does not implement
			// IOblaLioFeatureTrackManger; the members below reach the track only through _manager.
			_manager = manager as IOblaLioFeatureTrackManger;
		}

		/// <summary>
		/// Stores a block that the next DoRegenerate re-runs once at its end. With undo true the
		/// block is undone and cleared before the replay; otherwise only its model state is
		/// cleared.
		/// </summary>
		public void SetRunFromBlock(IBlockBase block, bool undo)
		{
			this._runFromBlock = block;
			this._runFromBlockUndo = undo;
		}

		public void LogStart(string name)
		{
			// Steps the progress task only while one exists and is not yet disposed, so calls
			// outside a multi-block run do nothing.
			if (this._trackingTask != null && !this._trackingTask.IsDisposed)
			{
				this._trackingTask.Step(name);
				ProgressTracker.Instance.SetShowPopup(true);
			}
		}

		public void Redo(IFeatureTrackUpdateable block)
		{
			IFeatureTrackBlockViewModel viewBase;
			// Every path inside breaks, so the loop runs at most once and acts as an early exit
			// for blocks that are not view models.
			while ((viewBase = block as IFeatureTrackBlockViewModel) != null)
			{
				// An unloaded block triggers loading of the start block instead of a redo.
				if (!viewBase.Loaded)
				{
					_manager.LoadStart();
					break;
				}
				IFeatureTrackUndoStep featureTrackUndoStep = block.GetUndoState()?.ModelStep;
				// Redo proceeds only when the block has a model step that is not undoable; a
				// missing step or an undoable one leaves the model alone.
				if (featureTrackUndoStep == null || featureTrackUndoStep.Undoable)
				{
					break;
				}
				Session.Current.RollFeatureTrackAction(RollDirection.Redo, delegate
				{
					UndoManagerBase.Instance.FeatureTrackPrepareBranch();
					this.DoRedo(block);
				});
				_manager.Refresh(false);
				break;
			}
		}

		public bool RunLikeScript()
		{
			_runToBlock = null;
			// The always-true predicate just counts the forward sequence; for example, five blocks
			// give a five-step progress task.
			int num = _manager.StartBlock.GetForwardFlattened(true, false, false).Count((IFeatureTrackBlockViewModel b) => true);
			using (Session.Current.SuspendGraphics())
			{
				// A single block runs without a progress popup, so LogStart does nothing during
				// that run.
				if (num > 1)
				{
					_trackingTask = new ProgressTrackerTask("Executing Feature Tracks", num, ProgressTrackerTask.Options.PopupNoDelay);
					_trackingTask.SetStepCount(num);
				}
				using (new SetCursor(System.Windows.Forms.Cursors.WaitCursor, false))
				{
					bool result;
					try
					{
						Session.Current.OnBeginInterruptibleOperation(EventArgs.Empty);
						this.IsRunning = true;
						// Merge mode stays forced for the whole run and is turned off in finally,
						// after which one NullUndoAction is recorded under a "Run Feature Tracks"
						// command.
						UndoManagerBase.Instance.ForceMergeMode = true;
						result = this.ExecuteNextScript(_manager.StartBlock);
						return result;
					}
					catch
					{
						result = false;
						return result;
					}
					finally
					{
						// The task is disposed but the field keeps the reference, which is why
						// LogStart tests IsDisposed as well as null.
						ProgressTrackerTask trackingTask = this._trackingTask;
						if (trackingTask != null)
						{
							trackingTask.Dispose();
						}
						this.IsRunning = false;
						Session.Current.OnEndInterruptibleOperation(EventArgs.Empty);
						UndoManagerBase.Instance.ForceMergeMode = false;
						Session.Current.ExecuteCommand("Run Feature Tracks", delegate
						{
							Session.Current.AddUndoAction(NullUndoAction.Default, UndoActionType.Create);
						});
					}
				}
			}
		}

		public void Regenerate(IFeatureTrackUpdateable block, bool replay, bool undoSketch = true, bool checkExpanded = true)
		{
			// The active view's projection is captured here and written back after regenerating,
			// so the replay does not leave the view changed.
			Matrix projection = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.Projection;
			this.DoRegenerate(block, replay, undoSketch, checkExpanded);
			// Drops the property caches of every readonly script block in the track once
			// regeneration is done.
			this.ClearBlockPropertyCache();
			((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.Projection = projection;
		}

		private void DoRegenerate(IFeatureTrackUpdateable block, bool replay, bool undoSketch = true, bool checkExpanded = true)
		{
			using (Session.Current.SuspendGraphics())
			{
				// Full reload path, taken when the start block requires regeneration or the target
				// is an unloaded OblaLio block view model. It reloads the initial file, clears
				// every block's model state and runs the start block's script. On success, with
				// State still None and a target other than the start block, it marks every block
				// loaded and calls Regenerate again for the target.
				if (_manager.StartBlock.RegenerateRequired || (block as IOblaLioFeatureTrackBlockViewModel)?.Loaded == false)
				{
					_manager.FileManager.LoadInitialFile(false, true);
					if (_manager.StartBlock.HasError)
					{
						return;
					}
					foreach (IFeatureTrackBlockViewModel i in _manager.StartBlock.GetForwardFlattened(false, false, false))
					{
						(i as IFeatureTrackUpdateable)?.GetUndoState()?.ClearModelState(true);
					}
					IScriptResult scriptResult = Session.Current.ScriptingContext.FeatureTrackEnvironment.RunBlock(GetRunScript(_manager.StartBlock as IFeatureTrackUpdateable), _manager.StartBlock.Title);
					// When the target is the start block itself, running its script is the whole
					// regeneration and no second pass follows.
					if (scriptResult != null && !scriptResult.HasError && State == FeatureTrackDebuggerState.None && block != _manager.StartBlock)
					{
						foreach (IFeatureTrackBlockViewModel j in _manager.StartBlock.GetForwardFlattened(false, false, false))
						{
							j.Loaded = true;
						}
						_manager.StartBlock.OnStateChange(true);
						Regenerate(block, replay);
					}
					return;
				}
				if (_manager.StartBlock.HasError)
				{
					return;
				}
				IFeatureTrackBlockViewModel featureTrackBlockViewModel = block as IFeatureTrackBlockViewModel;
				if (featureTrackBlockViewModel == null)
				{
					return;
				}
				if (!featureTrackBlockViewModel.Loaded)
				{
					_manager.LoadStart();
				}
				if (_manager.StartBlock.HasError || !block.Complete)
				{
					return;
				}
				// A collapsed block with children, tool blocks excepted, is regenerated up to its
				// last descendant so that its hidden children are included.
				if (checkExpanded && featureTrackBlockViewModel.Children != null && featureTrackBlockViewModel.Children.Any<IFeatureTrackBlockViewModel>() && !(featureTrackBlockViewModel is IOblaLioFeatureTrackToolBlockViewModel) && !featureTrackBlockViewModel.Expanded)
				{
					block = (featureTrackBlockViewModel.GetLastDescendant(true, false) as IFeatureTrackUpdateable);
				}
				if (block == null)
				{
					return;
				}
				IFeatureTrackUndoState undoState = block.GetUndoState();
				// Nothing to do when the block already has an undoable step and does not require
				// regeneration.
				if (undoState.ModelStep != null && !undoState.RegenerateRequired && undoState.ModelStep.Undoable)
				{
					return;
				}
				IFeatureTrackUndoState firstState = null;
				// PrepareRegenerate runs inside an UndoToRegenerate roll and gives back the undo
				// state to replay from, or null when there is nothing to replay.
				Session.Current.RollFeatureTrackAction(RollDirection.UndoToRegenerate, delegate
				{
					firstState = this.PrepareRegenerate(block);
				});
				undoState = block.GetUndoState();
				// With no starting state, no current state, a block no longer flagged for
				// regeneration, or replay false, the model is only refreshed.
				if (firstState == null || undoState == null || !undoState.RegenerateRequired || !replay)
				{
					_manager.Refresh(true);
					return;
				}
				this._runToBlock = (block as IFeatureTrackBlockViewModel);
				// For a collapsed target the run stops at the flattened predecessor of the
				// target's next block, or at its last descendant when there is no next block.
				if (checkExpanded && this._runToBlock?.Children != null && this._runToBlock.Children.Any<IFeatureTrackBlockViewModel>() && !this._runToBlock.Expanded)
				{
					this._runToBlock = this._runToBlock.NextBlock?.GetPreviousBlockFlattened(true, false) ?? (this._runToBlock.GetLastDescendant(true, false) as IFeatureTrackBlockViewModel);
				}
				this.State = FeatureTrackDebuggerState.None;
				// Clears the model state of each later block that still holds a model step, so
				// each one is rebuilt by the replay.
				IFeatureTrackUndoState next = ((firstState.NextBlock != null) ? firstState.NextBlock.GetUndoState() : null);
				while (next != null)
				{
					if (next.ModelStep != null)
					{
						next.ClearModelState(false);
					}
					IFeatureTrackUndoState featureTrackUndoState = ((next.NextBlock != null) ? next.NextBlock.GetUndoState() : null);
					next = featureTrackUndoState;
				}
				IFeatureTrackBlockViewModel featureTrackBlockViewModel2 = firstState.Block as IFeatureTrackBlockViewModel;
				// Counts blocks from the start state's block through _runToBlock inclusive. For
				// example, starting at A with C as the run-to block in A, B, C, D gives 3 steps;
				// if _runToBlock is not found, the whole forward chain is counted.
				int num = 0;
				foreach (IFeatureTrackBlockViewModel featureTrackBlockViewModel4 in featureTrackBlockViewModel2.GetForwardFlattened(true, false, false))
				{
					num++;
					if (featureTrackBlockViewModel4 == this._runToBlock)
					{
						break;
					}
				}
				try
				{
					if (num > 1)
					{
						this._trackingTask = new ProgressTrackerTask("Executing Feature Tracks", num, ProgressTrackerTask.Options.PopupNoDelay);
						this._trackingTask.SetStepCount(num);
					}
					using (new SetCursor(System.Windows.Forms.Cursors.WaitCursor, false))
					{
						try
						{
							Session.Current.OnBeginInterruptibleOperation(EventArgs.Empty);
							IsRunning = true;
							// Parameter blocks flagged UpdateRequired are run before the chain
							// replays.
							foreach (IFeatureTrackBlockViewModel featureTrackBlockViewModel3 in _manager.StartParameter.GetForwardFlattened(true, false, false))
							{
								IParameterBlock parameterBlock;
								if ((parameterBlock = (((featureTrackBlockViewModel3 as IFeatureTrackUpdateable))?.Block as IParameterBlock)) != null && parameterBlock.UpdateRequired)
								{
									parameterBlock.Run();
								}
							}
							this.ExecuteNext(firstState.Block as IFeatureTrackBlockViewModel);
						}
						finally
						{
							IsRunning = false;
							Session.Current.OnEndInterruptibleOperation(EventArgs.Empty);
						}
					}
				}
				catch
				{
					this._runToBlock = null;
				}
				finally
				{
					ProgressTrackerTask trackingTask = this._trackingTask;
					if (trackingTask != null)
					{
						trackingTask.Dispose();
					}
					this._trackingTask = null;
				}
			}
			// Reached only from the incremental path, because the full reload path returns
			// earlier.
			_manager.Refresh(false);
			if (_manager.IsSketching)
			{
				// While sketching, if undoSketch is set or any block has an error, the active
				// sketch is undone and model state is cleared from it onward. The active sketch is
				// the active block's parent when that is a sketch, otherwise the active block
				// itself.
				if (undoSketch || _manager.StartBlock.GetForwardFlattened(true, false, false).Any((IFeatureTrackBlockViewModel b) => b.HasError))
				{
					IFeatureTrackUpdateable block2 = _manager.ActiveBlock?.Parent as IFeatureTrackSketchBlockViewModel ?? _manager.ActiveBlock as IFeatureTrackSketchBlockViewModel;
					if (block2 != null)
					{
						Undo(block2, false);
						IFeatureTrackUndoState currState = block2?.GetUndoState();
						while (currState != null)
						{
							currState.ClearModelState(false);
							IFeatureTrackUndoState featureTrackUndoState2 = currState.NextBlock?.GetUndoState();
							currState = featureTrackUndoState2;
						}
					}
				}
			}
			// A pending run-from request is handled once: the field is cleared before Regenerate
			// recurses, so the nested call does not repeat it.
			if (_runFromBlock == null)
			{
				return;
			}
			// Undo variant: refresh the displays, resolve the stored block through its moniker in
			// the manager's context, undo it, clear its state and regenerate the target again. If
			// resolution fails, the request is dropped.
			if (_runFromBlockUndo)
			{
				((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.UpdateDisplays();
				IFeatureTrackUpdateable featureTrackUpdateable = _runFromBlock.ScriptMoniker.GetBlockMoniker().Resolve(_manager.Context) as IFeatureTrackUpdateable;
				if (featureTrackUpdateable == null)
				{
					_runFromBlock = null;
					return;
				}
				Undo(featureTrackUpdateable, false);
				featureTrackUpdateable.GetUndoState().ClearModelState(true);
				_runFromBlock = null;
				Regenerate(block, true, true, true);
			}
			// After the undo branch _runFromBlock is always null, so only a non-undo request
			// reaches the code below.
			if (_runFromBlock == null)
			{
				return;
			}
			if (_runFromBlockUndo)
			{
				return;
			}
			// Non-undo variant: only the resolved block's model state is cleared before the target
			// is regenerated.
			IFeatureTrackUpdateable featureTrackUpdateable2 = _runFromBlock.ScriptMoniker.GetBlockMoniker().Resolve(_manager.Context) as IFeatureTrackUpdateable;
			if (featureTrackUpdateable2 == null)
			{
				_runFromBlock = null;
				return;
			}
			featureTrackUpdateable2.GetUndoState().ClearModelState(true);
			_runFromBlock = null;
			Regenerate(block, true, true, true);
		}

		private void ClearBlockPropertyCache()
		{
			foreach (IFeatureTrackBlockViewModel featureTrackBlockViewModel in _manager.StartBlock.GetForwardFlattened(false, false, false))
			{
				IFeatureTrackUpdateable featureTrackUpdateable;
				if ((featureTrackUpdateable = (featureTrackBlockViewModel as IFeatureTrackUpdateable)) != null)
				{
					IReadonlyScriptBlock readonlyScriptBlock;
					if ((readonlyScriptBlock = (featureTrackUpdateable.Block as IReadonlyScriptBlock)) != null)
					{
						readonlyScriptBlock.ClearPropertyCache();
					}
				}
			}
		}

		public void Undo(IFeatureTrackUpdateable block, bool includingPreviousTemp = false)
		{
			IFeatureTrackBlockViewModel viewBase;
			// Same single-pass loop shape as Redo: unloaded blocks trigger LoadStart and nothing
			// is undone.
			while ((viewBase = (block as IFeatureTrackBlockViewModel)) != null)
			{
				if (!viewBase.Loaded)
				{
					_manager.LoadStart();
					break;
				}
				IFeatureTrackUndoState state = block.GetUndoState();
				IFeatureTrackUndoStep featureTrackUndoStep;
				// An undoable model step is rolled back through DoUndo, which first undoes every
				// later block, and the manager is then refreshed.
				if (state != null && ((featureTrackUndoStep = ((state != null) ? state.ModelStep : null)) != null) && featureTrackUndoStep.Undoable)
				{
					Session.Current.RollFeatureTrackAction(RollDirection.Undo, delegate
					{
						UndoManagerBase.Instance.FeatureTrackPrepareBranch();
						this.DoUndo(block, includingPreviousTemp);
					});
					_manager.Refresh(false);
					break;
				}
				// Otherwise, when asked, only the block's undoable temporary step is undone, and
				// no refresh follows.
				if (includingPreviousTemp)
				{
					IFeatureTrackUndoStep featureTrackUndoStep2;
					if ((featureTrackUndoStep2 = ((state != null) ? state.ModelTemp : null)) != null && featureTrackUndoStep2.Undoable)
					{
						Session.Current.RollFeatureTrackAction(RollDirection.Undo, delegate
						{
							UndoManagerBase.Instance.FeatureTrackPrepareBranch();
							UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep>
							{
								state.ModelTemp
							});
						});
					}
				}
				break;
			}
		}

		public void UndoNext(IFeatureTrackUpdateable block)
		{
			// Undoes the block after the given one in the undo chain. A null block or a missing
			// state passes null, and Undo does nothing for null.
			this.Undo(((block != null) ? block.GetUndoState()?.NextBlock : null) as IFeatureTrackUpdateable, false);
		}

		/// <summary>
		/// Redoes recursively, starting at the earliest predecessor that still needs a redo and
		/// working forward to this block.
		/// </summary>
		private void DoRedo(IFeatureTrackUpdateable block)
		{
			while (block != null)
			{
				// The start block ends the recursion and is never redone.
				if (block is IStartBlockViewModel)
				{
					break;
				}
				IFeatureTrackUndoState undoState = block.GetUndoState();
				// A block whose step is already undoable is left alone, so the backward recursion
				// stops at it.
				if (((undoState != null) ? undoState.ModelStep : null) != null && undoState.ModelStep.Undoable)
				{
					break;
				}
				if (((undoState != null) ? undoState.PreviousBlock : null) != null)
				{
					// Predecessors are redone first, so steps replay in track order.
					this.DoRedo(undoState.PreviousBlock);
				}
				if (((undoState != null) ? undoState.ModelStep : null) == null)
				{
					break;
				}
				// PrepareRedo receives a callback that undoes whatever steps it passes; the state
				// is then fetched again from its block before the redo.
				undoState.PrepareRedo(delegate (IList<IFeatureTrackUndoStep> s)
				{
					UndoManagerBase.Instance.FeatureTrackUndo(s);
				});
				undoState = ((undoState.Block != null) ? undoState.Block.GetUndoState() : null);
				if (undoState == null)
				{
					break;
				}
				// The temporary step is redone together with the model step, temporary first, only
				// when it exists and is not undoable; otherwise the model step is redone alone.
				if (undoState.ModelTemp == null || undoState.ModelTemp.Undoable)
				{
					UndoManagerBase.Instance.FeatureTrackRedo(new List<IFeatureTrackUndoStep>
					{
						undoState.ModelStep
					});
					break;
				}
				UndoManagerBase.Instance.FeatureTrackRedo(new List<IFeatureTrackUndoStep>
				{
					undoState.ModelTemp,
					undoState.ModelStep
				});
				break;
			}
		}

		/// <summary>
		/// Undoes back to front: the next block's chain is undone before this block, so later steps
		/// are rolled back first.
		/// </summary>
		private void DoUndo(IFeatureTrackUpdateable block, bool includePreviousTemp = false)
		{
			while (block != null)
			{
				IFeatureTrackUndoState undoState = block.GetUndoState();
				IFeatureTrackUndoStep featureTrackUndoStep;
				if (undoState != null && ((featureTrackUndoStep = ((undoState != null) ? undoState.ModelStep : null)) != null) && featureTrackUndoStep.Undoable)
				{
					if (((undoState != null) ? undoState.NextBlock : null) != null)
					{
						this.DoUndo(undoState.NextBlock, false);
					}
					// The start block's successors are undone, but the start block's own step is
					// kept.
					if (block is IStartBlockViewModel)
					{
						break;
					}
					IFeatureTrackUndoStep featureTrackUndoStep2;
					// An undoable temporary step is undone in the same call as the model step.
					if ((featureTrackUndoStep2 = undoState.ModelTemp) != null && featureTrackUndoStep2.Undoable)
					{
						UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep>
						{
							undoState.ModelTemp,
							undoState.ModelStep
						});
					}
					else
					{
						UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep>
						{
							undoState.ModelStep
						});
					}
				}
				// includePreviousTemp applies only to the first block, because recursive calls
				// pass false. With it set, a still-undoable temporary step is undone on its own.
				if (!includePreviousTemp)
				{
					break;
				}
				undoState = block.GetUndoState();
				IFeatureTrackUndoStep featureTrackUndoStep3;
				if (((undoState != null) ? undoState.ModelTemp : null) != null && ((featureTrackUndoStep3 = ((undoState != null) ? undoState.ModelTemp : null)) != null) && featureTrackUndoStep3.Undoable)
				{
					UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep>
					{
						undoState.ModelTemp
					});
					break;
				}
				break;
			}
		}

		/// <summary>
		/// Marks the current block as run with empty steps, runs the first block of its forward
		/// sequence and recurses from it. Returns true at the natural end or when a block fails,
		/// State leaves None or _runToBlock is reached. Returns false on interruption or when the
		/// next block is not executable.
		/// </summary>
		private bool ExecuteNextScript(IFeatureTrackBlockViewModel current)
		{
			Session.Current.ExecuteCommand("Update Feature Tracking", delegate
			{
				(current as IFeatureTrackUpdateable)?.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), false);
				current?.Refresh(false);
			});
			IFeatureTrackBlockViewModel nextExecute = this.NextExecuteScript(current);
			if (nextExecute == null)
			{
				return true;
			}
			if (Session.Current.Interrupted)
			{
				return false;
			}
			// When the next block is in FirstError state, the same current block is processed
			// again.
			if (nextExecute.State == RalvoLio.ViewModels.Script.UndoState.FirstError)
			{
				return this.ExecuteNextScript(current);
			}
			if (nextExecute == current)
			{
				return true;
			}
			IFeatureTrackUpdateable featureTrackUpdateable;
			if ((featureTrackUpdateable = (nextExecute as IFeatureTrackUpdateable)) == null)
			{
				return false;
			}
			IExecutableBlock executableBlock;
			if ((executableBlock = (featureTrackUpdateable.Block as IExecutableBlock)) == null)
			{
				return false;
			}
			IExpressionBlock expressionBlock;
			// Blocks that are not expressions, and method blocks, run in the scripting environment
			// as a "Run()" call; other expression blocks run directly through
			// IExecutableBlock.Run.
			if ((expressionBlock = (featureTrackUpdateable.Block as IExpressionBlock)) == null || expressionBlock is IMethodBlock)
			{
				IScriptResult scriptResult = Session.Current.ScriptingContext.FeatureTrackEnvironment.RunBlock(GetRunScript(featureTrackUpdateable.Block), _manager.StartBlock.Title);
				if (scriptResult == null || scriptResult.HasError || nextExecute.HasError || this.State != FeatureTrackDebuggerState.None || nextExecute == this._runToBlock)
				{
					return true;
				}
			}
			else
			{
				IBlockResult blockResult = executableBlock.Run();
				if (blockResult == null || !blockResult.Success || nextExecute.HasError || this.State != FeatureTrackDebuggerState.None || nextExecute == this._runToBlock)
				{
					return true;
				}
			}
			return this.ExecuteNextScript(nextExecute);
		}

		/// <summary>
		/// Replay counterpart of ExecuteNextScript. It picks the next block that needs
		/// regeneration, runs it and recurses from it. It stops without a result on interruption,
		/// an unloaded or non-executable block, an error, a State other than None or the run-to
		/// block.
		/// </summary>
		private void ExecuteNext(IFeatureTrackBlockViewModel current)
		{
			while (true)
			{
				IFeatureTrackBlockViewModel nextExecute = this.NextExecute(current);
				if (nextExecute == null || Session.Current.Interrupted)
				{
					break;
				}
				if (nextExecute.State == RalvoLio.ViewModels.Script.UndoState.FirstError)
				{
					this.ExecuteNext(current);
					return;
				}
				if (nextExecute == current)
				{
					return;
				}
				if (!nextExecute.Loaded)
				{
					return;
				}
				IFeatureTrackUpdateable featureTrackUpdateable;
				if ((featureTrackUpdateable = (nextExecute as IFeatureTrackUpdateable)) == null)
				{
					return;
				}
				featureTrackUpdateable.GetUndoState();
				IExecutableBlock executableBlock;
				if ((executableBlock = (featureTrackUpdateable.Block as IExecutableBlock)) == null)
				{
					return;
				}
				IExpressionBlock expressionBlock;
				if ((expressionBlock = (executableBlock as IExpressionBlock)) == null || expressionBlock is IMethodBlock)
				{
					IScriptResult scriptResult = Session.Current.ScriptingContext.FeatureTrackEnvironment.RunBlock(GetRunScript(featureTrackUpdateable.Block), _manager.StartBlock.Title);
					if (scriptResult == null || scriptResult.HasError || nextExecute.HasError || State != FeatureTrackDebuggerState.None || nextExecute == this._runToBlock)
					{
						break;
					}
				}
				else
				{
					IBlockResult blockResult = executableBlock.Run();
					if (blockResult == null || !blockResult.Success || nextExecute.HasError || this.State != FeatureTrackDebuggerState.None || nextExecute == this._runToBlock)
					{
						break;
					}
				}
				this.ExecuteNext(nextExecute);
				return;
			}
		}

		/// <summary>
		/// Builds the call from the wrapped block's Name; for example, a block named Track1 gives
		/// "Track1.Run()".
		/// </summary>
		private string GetRunScript(IFeatureTrackUpdateable execBlock)
		{
			return ((IFeatureTrackBlockViewBase)execBlock).Block.Name + ".Run()";
		}

		/// <summary>
		/// Uses ScriptName rather than Name; the execution loops use this overload for each block
		/// they run.
		/// </summary>
		private static string GetRunScript(IBlockBase blockBase)
		{
			return blockBase.ScriptName + ".Run()";
		}

		/// <summary>
		/// Finds the first forward block in Undo state, then follows the undo chain from it to the
		/// first state that requires regeneration. Returns null when no block is in Undo state or
		/// no later state requires regeneration.
		/// </summary>
		private IFeatureTrackBlockViewModel NextExecute(IFeatureTrackBlockViewModel current)
		{
			IEnumerable<IFeatureTrackBlockViewModel> forwardFlattened = current.GetForwardFlattened(true, false, false);
			IFeatureTrackBlockViewModel firstUndone = (forwardFlattened != null) ? forwardFlattened.FirstOrDefault(delegate (IFeatureTrackBlockViewModel b)
			{
				// Refresh runs inside the predicate, and FirstOrDefault stops at the first match,
				// so only blocks up to the match are refreshed.
				b.Refresh(false);
				return b.State == RalvoLio.ViewModels.Script.UndoState.Undo;
			}) : null;
			IFeatureTrackUndoState undoState = (firstUndone as IFeatureTrackUpdateable)?.GetUndoState();
			if (undoState == null)
			{
				return null;
			}
			while (undoState != null && !undoState.RegenerateRequired)
			{
				undoState = ((undoState.NextBlock != null) ? undoState.NextBlock.GetUndoState() : null);
			}
			return ((undoState != null) ? undoState.Block : null) as IFeatureTrackBlockViewModel;
		}

		/// <summary>
		/// Returns the first block of the forward sequence, whatever its state, or null when the
		/// sequence is null or empty.
		/// </summary>
		private IFeatureTrackBlockViewModel NextExecuteScript(IFeatureTrackBlockViewModel current)
		{
			IEnumerable<IFeatureTrackBlockViewModel> forwardFlattened = current.GetForwardFlattened(true, false, false);
			if (forwardFlattened == null)
			{
				return null;
			}
			return forwardFlattened.FirstOrDefault((IFeatureTrackBlockViewModel b) => true);
		}

		/// <summary>
		/// Rewinds the model so regeneration can start. It undoes from the first block that still
		/// requires regeneration and updates each state from there on, then either undoes after the
		/// target or redoes up to it. Every path leaves the loop on its first pass, and an
		/// incomplete block returns null at once.
		/// </summary>
		private IFeatureTrackUndoState PrepareRegenerate(IFeatureTrackUpdateable block)
		{
			while (block.Complete)
			{
				UndoManagerBase.Instance.FeatureTrackPrepareBranch();
				FeatureTrackStartBlockViewModel featureTrackStartBlockViewModel;
				if ((featureTrackStartBlockViewModel = (block as FeatureTrackStartBlockViewModel)) != null)
				{
					// A start block is replaced by the next block in flattened order, and the
					// method returns null if there is none.
					block = (featureTrackStartBlockViewModel.GetNextBlockFlattened(true, false) as IFeatureTrackUpdateable);
					if (block == null)
					{
						break;
					}
				}
				_manager.Refresh(true);
				// With an unloaded target, any block that requires regeneration qualifies; with a
				// loaded target, only loaded ones do.
				bool loaded = (block as IFeatureTrackBlockViewModel)?.Loaded ?? false;
				IEnumerable<IFeatureTrackBlockViewModel> forwardFlattened = _manager.StartBlock.GetForwardFlattened(true, false, false);
				IFeatureTrackBlockViewModel featureTrackBlockViewModel = (forwardFlattened != null) ? (from b in forwardFlattened
																									  where b.RegenerateRequired && (b.Loaded || !loaded)
																									  select b).FirstOrDefault() : null;
				if (featureTrackBlockViewModel != null)
				{
					IFeatureTrackUpdateable featureTrackUpdateable = featureTrackBlockViewModel as IFeatureTrackUpdateable;
					this.DoUndo(featureTrackUpdateable, true);
					for (IFeatureTrackUndoState undoState = featureTrackUpdateable?.GetUndoState(); undoState != null; undoState = ((undoState.NextBlock != null) ? undoState.NextBlock.GetUndoState() : null))
					{
						// Each state from that block onward updates its model from its current
						// BlockState.
						undoState.UpdateModel(undoState.BlockState, false);
					}
				}
				IFeatureTrackUndoState undoState2 = block.GetUndoState();
				if (undoState2 == null)
				{
					break;
				}
				IFeatureTrackUndoStep featureTrackUndoStep;
				// An undoable target step means only the blocks after it are rolled back;
				// otherwise the target and its predecessors are redone.
				if (((undoState2 != null) ? undoState2.ModelStep : null) != null && ((featureTrackUndoStep = ((undoState2 != null) ? undoState2.ModelStep : null)) != null) && featureTrackUndoStep.Undoable)
				{
					this.DoUndo(undoState2.NextBlock, false);
				}
				else
				{
					this.DoRedo(block);
				}
				// Returns null when the target is the active block or the active block is not
				// updateable; otherwise returns the active block's undo state as the replay start.
				if (block == (_manager.ActiveBlock as IFeatureTrackUpdateable))
				{
					break;
				}
				IFeatureTrackUpdateable featureTrackUpdateable2;
				if ((featureTrackUpdateable2 = (_manager.ActiveBlock as IFeatureTrackUpdateable)) == null)
				{
					break;
				}
				return featureTrackUpdateable2.GetUndoState();
			}
			return null;
		}

		private readonly IOblaLioFeatureTrackManger _manager;

		/// <summary>
		/// Last block a run executes; null means run to the end. RunLikeScript clears it,
		/// DoRegenerate sets it, and a failed replay resets it.
		/// </summary>
		private IFeatureTrackBlockViewModel _runToBlock;

		private IBlockBase _runFromBlock;

		private bool _runFromBlockUndo;

		/// <summary>
		/// Progress task shared by LogStart and the run methods; it is created only when more than
		/// one block will run and is disposed when the run ends.
		/// </summary>
		private ProgressTrackerTask _trackingTask;
	}
}
