/*
 * Drives a sketch step in a feature track as a group block whose children include a sketch, a
 * dimension and a post-sketch block, found at fixed offsets from the end of the child list.
 * CompleteSketchInitialize creates those three placeholder script blocks. UpdateSketch later
 * writes the recorded scripts and undo steps into them and inserts new blocks for the steps
 * recorded before the sketch. UpdateOptions gathers the options of those earlier blocks plus the
 * dimension block into this block's own pane. Three per-block UI commands edit, accept or cancel
 * the sketch: editing activates the dimension block and clears later model state, while cancelling
 * regenerates from the last recorded child.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Scripting;
using OblaLio.Scripting.Replay.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using IFeatureTrackBlockManager = RalvoLio.ViewModels.Script.IFeatureTrackManager;

namespace OblaLio.ViewModels.Script
{
    /// <summary>
    /// Change tracking is off on both this view model and its readonly script block; the state it
    /// shows is set by the explicit undo actions and OnRunComplete calls in UpdateSketch and
    /// CompleteSketchInitialize.
    /// </summary>
    internal sealed class FeatureTrackSketchBlockViewModel : FeatureTrackGroupBlockViewModel, IFeatureTrackSketchBlockViewModel
    {
        #region Private Fields

        /// <summary>
        /// These three command view models are built in InitializeUICommands and exposed through
        /// the AcceptSketchCommand, CancelSketchCommand and EditSketchCommand overrides.
        /// </summary>
        private ICommandViewModel _acceptSketchCommand;
        private ICommandViewModel _cancelSketchCommand;
        private ICommandViewModel _editSketchCommand;
        /// <summary>
        /// Returned by ErrorMessage and written only through SetErrorMessage.
        /// </summary>
        private string _errorMessage;

        #endregion

        #region Constructors

        public FeatureTrackSketchBlockViewModel(IFeatureTrackBlockManager manager, IFeatureTrackBlockViewMoniker moniker) : base(manager, moniker, false)
        {
            // JournalId makes the command names unique per block, because every command is added
            // to the shared UICommandManager list.
            InitializeUICommands(JournalId);

            ImageKey = "GridIconWithPen";

            TrackChanges = false;
        }

        #endregion

        /// <summary>
        /// Tracking on the underlying readonly script block is switched off before the base
        /// initialization, so it is already off while that runs.
        /// </summary>
        public override bool CompleteInitialize()
        {
            if (Block is IReadonlyScriptBlock readonlyBlock)
            {
                readonlyBlock.__TrackingEnabled = false;
            }

            return base.CompleteInitialize();
        }

        #region Public Properties

        /// <summary>
        /// All three fixed-child accessors need at least seven children and count back from the
        /// end. With seven children the sketch, dimension and post-sketch blocks sit at indices 1,
        /// 3 and 5. They return null when there are fewer children or the child is not an
        /// IOblaLioFeatureTrackBlockViewModel.
        /// </summary>
        public IOblaLioFeatureTrackBlockViewModel PostSketchBlock
        {
            get
            {
                if (Children.Count < 7)
                    return null;

                return Children[Children.Count - 2] as IOblaLioFeatureTrackBlockViewModel;
            }
        }

        public IOblaLioFeatureTrackBlockViewModel DimensionBlock
        {
            get
            {
                if (Children.Count < 7)
                    return null;

                return Children[Children.Count - 4] as IOblaLioFeatureTrackBlockViewModel;
            }
        }

        public IOblaLioFeatureTrackBlockViewModel SketchBlock
        {
            get
            {
                if (Children.Count < 7)
                    return null;

                return Children[Children.Count - 6] as IOblaLioFeatureTrackBlockViewModel;
            }
        }

        public override bool IsSketching => true;

        #endregion

        #region Persistence

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new OblaLio.ViewModels.Script.ReplayData.V2.ReplaySketchData(this);
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Sketch blocks reject every drop, and Drop ignores its arguments, so nothing can be
        /// dragged into the sketch's children.
        /// </summary>
        public override bool CanDrop(IList<IFeatureTrackBlockViewModel> items)
        {
            return false;
        }

        public override void Drop(IList<IFeatureTrackBlockViewModel> item, bool copy)
        {
            // do nothing, we cannot drag in a sketch block
        }

        /// <summary>
        /// Runs on the edit command's Update event. When this block still has InSketch set but the
        /// manager has left sketch mode, it clears its own flag and the manager's active sketch
        /// block so the two agree.
        /// </summary>
        public override void CommandUpdate(object sender, EventArgs args)
        {
            base.CommandUpdate(sender, args);
            // The fully qualified cast is needed because IFeatureTrackBlockManager in this file is
            // aliased to the RalvoLio IFeatureTrackManager.
            if (InSketch && !((OblaLio.Scripting.IFeatureTrackBlockManager)FeatureTrackManager).IsSketching)
            {
                InSketch = false;
                FeatureTrackManager.ActiveSketchBlock = null;
            }
        }

        public override ICommandViewModel CancelSketchCommand => _cancelSketchCommand;

        public override ICommandViewModel EditSketchCommand => _editSketchCommand;

        public override ICommandViewModel AcceptSketchCommand => _acceptSketchCommand;

        /// <summary>
        /// Activates the dimension block through ActivateBlockCommand without undoing the sketch.
        /// It reports success only if that block is then in UndoState.ActiveState.
        /// </summary>
        public bool EditSketch()
        {
            // return false if the sketch block does not have all its recorded children yet
            if (Children.OfType<FeatureTrackRecordedBlockViewModel>().ToList().Count() < 3)
                return false;
            ActivateBlockCommand.ExecuteCommand(DimensionBlock, FeatureTrackManager, undoSketch: false, checkExpanded: true, setSelectionTool: true);
            return DimensionBlock.State == UndoState.ActiveState;
        }

        /// <summary>
        /// Writes a finished sketch back into the track. The preScripts become new child blocks,
        /// and the three fixed blocks get the new sketch, dimension and post scripts. Each change
        /// is recorded as an undo action on Session.Current.
        /// </summary>
        public void UpdateSketch(IList<IFeatureTrackSketchUndoStep> preScripts, string sketchString, string dimensionString, string postString, IFeatureTrackUndoStep sketchStep, IFeatureTrackUndoStep postTemp, IFeatureTrackUndoStep postStep, IScriptObjectTracker<IEvaluation> preSketchState)
        {
            var children = Children.OfType<FeatureTrackBlockViewModel>().ToList();
            // Does nothing unless there are at least three block children and all three fixed
            // positions hold recorded blocks.
            if (children.Count < 3)
                return;

            if (!(SketchBlock is FeatureTrackRecordedBlockViewModel sketchBlock) || !(DimensionBlock is FeatureTrackRecordedBlockViewModel dimBlock) || !(PostSketchBlock is FeatureTrackRecordedBlockViewModel postBlock))
                return;

            // Null steps become empty steps so the Merge and FinalizeSketch calls below always
            // have a target.
            sketchStep = sketchStep ?? new EmptyFeatureTrackUndoStep(true);
            postTemp = postTemp ?? new EmptyFeatureTrackUndoStep(true);
            postStep = postStep ?? new EmptyFeatureTrackUndoStep(true);

            sketchStep.FinalizeSketch();

            IFeatureTrackBlockViewModel lastElement = this;
            // With exactly three block children, the first new block is inserted relative to this
            // group with addToEnd set. Otherwise it goes after children[Count - 4], for example
            // index 1 of five.
            var addToEnd = (children.Count == 3);
            if (!addToEnd)
            {
                lastElement = children[children.Count - 4];
            }

            // Collects steps that have no block of their own, so their changes are merged into the
            // next block that does get created.
            IFeatureTrackUndoStep tempStep = new EmptyFeatureTrackUndoStep(true);
            foreach (IFeatureTrackSketchUndoStep step in preScripts)
            {
                IScripter scripter = step.Scripter;
                if (scripter == null)
                {
                    tempStep = tempStep.Merge(step);
                    continue;
                }
                IFeatureTrackBlockViewBase blockViewNew;
                IBlockBase blockNew;

                // A failed block creation is reported, and its step is carried forward like a
                // scripter-less one instead of aborting the update.
                if (!FeatureTrackManager.Context.BlockFactory.TryCreateScriptBlock(scripter.Script, scripter.Name, out blockViewNew, out blockNew, true, Block.__Name + "_S1")
                    || !(blockViewNew is IOblaLioFeatureTrackBlockViewModel sketchScriptNew))
                {
                    ApplicationManager.Application.ReportStatus("Error while recording sketch block. Replay may fail.", StatusMessageType.Error, null);
                    tempStep = tempStep.Merge(step);
                    continue;
                }
                ((IOblaLioFeatureTrackBlockViewModel)sketchScriptNew).ImageKey = ReplayImageHelper.GetImage((dynamic)scripter);

                // The insert is applied at once and its redo action is pushed, so the insert can
                // be undone and redone.
                var insertAction = new InsertBlockAction(sketchScriptNew, blockNew, lastElement, addToEnd, 
                    (IFeatureTrackBlockManager)FeatureTrackManager, FeatureTrackManager.Context, false, false);
                insertAction.Apply();
                Session.Current.AddUndoAction(insertAction.GetRedoAction(), UndoActionType.Normal);
                step.FinalizeSketch();
                sketchScriptNew.TrackChanges = false;
                // The new block receives the carried-over steps merged with its own as its post
                // step.
                sketchScriptNew.OnRunComplete(new EmptyFeatureTrackUndoStep(true), tempStep.Merge(step), true);
                lastElement = sketchScriptNew;

                // Later blocks chain after the one just created, with addToEnd off and a fresh
                // carry step.
                addToEnd = false;
                tempStep = new EmptyFeatureTrackUndoStep(true);
            }

            // The sketch block's new model step combines, in this order: its previous model step,
            // the temp step up to the dimension block's model state, the dimension block's model
            // step and the finalized sketch step.
            IFeatureTrackUndoStep modelStep =
                sketchBlock.GetUndoState().ModelStep
                .Merge(sketchBlock.GetTempStep(dimBlock.ModelState))
                .Merge(dimBlock.GetUndoState().ModelStep)
                .Merge(sketchStep);

            // Each fixed block gets its new script through a ChangeBlockScriptCommand before
            // OnRunComplete records its result.
            Session.Current.ExecuteCommand(new ChangeBlockScriptCommand(sketchBlock, sketchString));
            sketchBlock.OnRunComplete(new EmptyFeatureTrackUndoStep(true), modelStep, false);

            Session.Current.ExecuteCommand(new ChangeBlockScriptCommand(dimBlock, dimensionString));
            dimBlock.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), false);

            // set dimension block back to the state it was in before the sketch completed so we can see the choice options
            dimBlock.OverrideDocumentState(preSketchState);

            Session.Current.ExecuteCommand(new ChangeBlockScriptCommand(postBlock, postString));
            postBlock.OnRunComplete(postTemp, postStep, true);
            // after changing the post command we don't recreate the script object, so the saved editor state is not updated, so we need to do that manually
            if (postBlock.Block is IReadonlyScriptBlock readonlyPostBlock)
            {
                readonlyPostBlock.OnRecord(postBlock.ScriptState, preSketchState);
            }

            // Records the group's own model and script state as an undo action, then does the same
            // for each child below.
            var undoAction = new SetModelStateUndoAction(GetUndoState(), ModelState, ScriptState);
            undoAction.Apply();
            Session.Current.AddUndoAction(undoAction, UndoActionType.Normal);

            // in this case the sketch child blocks are not updated from the call to OnRunComplete, but we still need to set the post state for them
            // otherwise the undo state for the sketch block will be incorrect and trying to parse the children will result in an exception
            foreach (IFeatureTrackBlockViewModel block in Children)
            {
                if (block is IOblaLioFeatureTrackBlockViewModel spaceBlock)
                {
                    undoAction = new SetModelStateUndoAction(spaceBlock.GetUndoState(), spaceBlock.ModelState, spaceBlock.ScriptState);
                    undoAction.Apply();
                    Session.Current.AddUndoAction(undoAction, UndoActionType.Normal);
                }
            }
        }

        /// <summary>
        /// Rebuilds this block's option pane after InitializeParameters. Container options of the
        /// children before SketchBlock are relabelled with their block title and added, then every
        /// option of DimensionBlock is appended. DimensionBlock must be non-null here, which needs
        /// at least seven children.
        /// </summary>
        public void UpdateOptions()
        {
            InitializeParameters();

            // Add the options of the blocks recorded before the sketch to parent option pane
            foreach (var option in Children)
            {
                if (option is IOblaLioFeatureTrackBlockViewModel spaceModelBlock)
                {
                    // stop at the sketch itself
                    if (spaceModelBlock == SketchBlock)
                    {
                        break;
                    }

                    foreach (var childOption in spaceModelBlock.Options)
                    {
                        // for unmodified primitives the only child is a container that has the text we need
                        if (childOption is Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionContainerViewModel container)
                        {
                            // Descends one level into a nested container when there is one, and
                            // otherwise keeps the outer container.
                            container = container.Options.OfType<Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionContainerViewModel>().FirstOrDefault() ?? container;
                            // Blocks titled "Create Datum Plane" contribute no options, since the
                            // Add below is inside this check.
                            if (spaceModelBlock.Title != "Create Datum Plane")
                            {
                                var label = container.Options.OfType<Melmedex.Toolkit.Wpf.ViewModels.Options.OptionLabelViewModel>().FirstOrDefault();
                                // A label that already begins with the title is left alone.
                                // Otherwise, with two or fewer options it becomes the title, e.g.
                                // "Extrude"; with more it is prefixed, e.g. "Extrude Distance".
                                if (label != null && !label.Text.StartsWith(spaceModelBlock.Title))
                                {
                                    if (spaceModelBlock.Options.Count <= 2)
                                    {
                                        label.Text = spaceModelBlock.Title;
                                    }
                                    else
                                    {
                                        label.Text = spaceModelBlock.Title + " " + label.Text;
                                    }
                                }
                                // The outer option is added, not the nested container whose label
                                // was changed; options that are not containers are never added.
                                Options.Add((Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel)childOption);
                            }
                        }
                    }
                }
            }

            // add the dimension parameters
            foreach (var dimOption in DimensionBlock.Options)
            {
                Options.Add((Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.IOptionBaseViewModel)dimOption);
            }
        }

        /// <summary>
        /// Builds the three fixed children from "pass" scripts whose names derive from this block's
        /// script name: an "End Sketch" marker, a "Set Dimensions" block and a "Sketch" block. Each
        /// is inserted with addToEnd and recorded for undo. Returns false at the first failed
        /// creation or type check, and blocks inserted before that point stay in place.
        /// </summary>
        public bool CompleteSketchInitialize()
        {
            // Add end marker
            if (!FeatureTrackManager.Context.BlockFactory.TryCreateScriptBlock("pass", "End Sketch", out var blockView, out var block, true, Block.__Name + "_End"))
            {
                return false;
            }
            // The end marker and the sketch block must be readonly script blocks; the dimension
            // block only needs the view-model type.
            if (!(blockView is IOblaLioFeatureTrackBlockViewModel sketchScriptView && block is IReadonlyScriptBlock))
            {
                return false;
            }
            sketchScriptView.ImageKey = "BoxIsometricIcon";
            var insertAction = new InsertBlockAction(sketchScriptView, block, this, true, this.FeatureTrackManager, this.Context, false, false);
            insertAction.Apply();
            Session.Current.AddUndoAction(insertAction.GetRedoAction(), UndoActionType.Normal);

            // Set dimension block
            if (!FeatureTrackManager.Context.BlockFactory.TryCreateScriptBlock("pass", "Set Dimensions", out blockView, out block, true, Block.__Name + "_Dimension"))
            {
                return false;
            }
            if (!(blockView is IOblaLioFeatureTrackBlockViewModel dimSketchScriptView))
            {
                return false;
            }
            dimSketchScriptView.Title = "Set Dimensions";
            dimSketchScriptView.ImageKey = "AnnotationDimensionIcon";
            insertAction = new InsertBlockAction(dimSketchScriptView, block, this, true, this.FeatureTrackManager, this.Context, false, false);
            insertAction.Apply();
            Session.Current.AddUndoAction(insertAction.GetRedoAction(), UndoActionType.Normal);

            // add the sketch block to update the state of the sketch block
            if (!FeatureTrackManager.Context.BlockFactory.TryCreateScriptBlock("pass", "Sketch", out blockView, out block, true, Block.__Name + "_Sketch"))
            {
                return false;
            }
            if (!(blockView is IOblaLioFeatureTrackBlockViewModel sketchSketchView && block is IReadonlyScriptBlock sketchmBlock))
            {
                return false;
            }
            sketchSketchView.Title = "Sketch";
            sketchSketchView.ImageKey = "GridIconWithPen";
            sketchSketchView.TrackChanges = false;
            sketchmBlock.__DoParseScript = false;
            insertAction = new InsertBlockAction(sketchSketchView, block, this, true, this.FeatureTrackManager, this.Context, false, false);
            insertAction.Apply();
            Session.Current.AddUndoAction(insertAction.GetRedoAction(), UndoActionType.Normal);
            // Dimension-block tracking is disabled only after all three inserts. Then each block
            // is completed with empty steps, sketch first and end marker last.
            dimSketchScriptView.TrackChanges = false;
            sketchSketchView.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
            dimSketchScriptView.OnRunComplete( new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
            sketchScriptView.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
            return true;
        }

        public override string ErrorMessage => _errorMessage;

        #endregion

        #region Protected Methods

        /// <summary>
        /// The license flags for super-sketcher and feature-track sketching are set when this block
        /// starts executing; nothing in this class resets them.
        /// </summary>
        protected override void BlockOnExecuteStarted(object sender, IFeatureTrackExecutingContext e)
        {
            base.BlockOnExecuteStarted(sender, e);
            License.Instance.IsSuperSketcherEnabled = true;
            License.Instance.IsFeatureTrackSketching = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Registers three UICommands named with the block id, e.g. "ReplayBlockEditSketch_12" for
        /// id 12, and wraps each in a command view model.
        /// </summary>
        private void InitializeUICommands(int blockId)
        {
            UICommand cmd = new UICommand()
            {
                CommandName = "ReplayBlockEditSketch_" + blockId,
                Hint = "Edit Sketch"
            };

            cmd.Execute += EditSketchOnExecute;
            UICommandManager.Instance.UICommands.Add(cmd);
            _editSketchCommand = CommandViewModel.Create(cmd, false);

            // Only the edit command's Update event is wired to CommandUpdate; the accept and
            // cancel commands have no update handler here.
            cmd.Update += CommandUpdate;

            cmd = new UICommand()
            {
                CommandName = "ReplayBlockAcceptSketch_" + blockId,
                Hint = "Accept Changes"
            };

            cmd.Execute += AcceptSketchOnExecute;
            UICommandManager.Instance.UICommands.Add(cmd);
            _acceptSketchCommand = CommandViewModel.Create(cmd, false);

            cmd = new UICommand()
            {
                CommandName = "ReplayBlockCancelSketch_" + blockId,
                Hint = "Cancel Changes"
            };

            cmd.Execute += CancelSketchOnExecute;
            UICommandManager.Instance.UICommands.Add(cmd);
            _cancelSketchCommand = CommandViewModel.Create(cmd, false);
        }

        /// <summary>
        /// Allows the sketch block to edit its sketch scripts and then rebuild
        /// discards all changes that are made after the sketch was initially created
        /// </summary>
        private void EditSketchOnExecute(object sender, UICommandEventArgs e)
        {
            // Stops if the sketch is incomplete or the dimension block could not be activated.
            if (!EditSketch())
                return;

            var lastRecordedChild = Children.OfType<FeatureTrackRecordedBlockViewModel>().LastOrDefault();
            if (lastRecordedChild == null)
                return;
            // Starting at the last recorded child, this clears the model state of each block along
            // the NextBlock chain while keeping post states, before EditSketchCommand runs.
            var state = lastRecordedChild.GetUndoState();
            while (state != null)
            {
                state.ClearModelState(preservePostState: true);
                state = state.NextBlock?.GetUndoState();
            }

            Session.Current.ExecuteCommand(new EditSketchCommand(FeatureTrackManager, this));
        }

        /// <summary>
        /// Completes the sketch entry
        /// </summary>
        private void AcceptSketchOnExecute(object sender, UICommandEventArgs e)
        {
            // this will back out of sketch mode but leaves all other workflow data intact
            Commands.ShowSectionCommand.Execute(UserInterface.InteractionWindow.ActiveWindow, false);
        }

        /// <summary>
        /// Cancels any changes made to the sketch
        /// regenerate the remaining steps to eliminate any changes made
        /// </summary>
        private void CancelSketchOnExecute(object sender, UICommandEventArgs e)
        {
            // The manager cancels first. Regeneration then runs from the last recorded child, and
            // is skipped when there is none or the run manager is not an IReplayBlockExecutor.
            FeatureTrackManager.CancelSketch(this);
            // regenerate the remaining steps to eliminate any changes made
            var lastChild = Children.OfType<FeatureTrackRecordedBlockViewModel>().LastOrDefault();
            if (lastChild == null)
                return;

            (FeatureTrackManager.RunManager as IReplayBlockExecutor)?.Regenerate(lastChild, true, true, true);
        }

        /// <summary>
        /// Stores the text that the ErrorMessage override returns.
        /// </summary>
        public void SetErrorMessage(string message)
        {
            _errorMessage = message;
        }
        #endregion

    }
}
