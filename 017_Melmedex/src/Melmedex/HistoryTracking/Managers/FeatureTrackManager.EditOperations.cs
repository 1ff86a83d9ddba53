/*
 * Handles the feature track's selection, editing and sketch commands, as the partial class's half
 * that the UI commands call into. Selection works over two separate states, one for the block
 * track and one for the parameter track, each with its own anchor (LastSelected) that ctrl and
 * shift clicks extend from. Most edits go through session commands (activate, remove, group,
 * method, sketch insert or update) so that they can be undone, while regeneration goes through the
 * run manager. Sketch mode is tracked by fields that EndSketch consumes and clears once the sketch
 * session ends, turning them into one sketch-block command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.HistoryTracking.Actions;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using ScriptHelper = OblaLio.UserInterface.ScriptHelper;

namespace Melmedex.HistoryTracking.Managers
{
    public partial class FeatureTrackManager : Disposable, IOblaLioFeatureTrackManager
    {
        /// <summary>
        /// Applies a click to the track selection: no item clears everything, a plain click selects
        /// one item, ctrl toggles, and shift selects the run between the anchor and the clicked
        /// item. With fromMouse false, a plain click on an already selected item reselects it at
        /// once instead of waiting for mouse-up.
        /// </summary>
        public void Select(IFeatureTrackBlockViewModel item, bool shift, bool ctrl, bool fromMouse = true)
        {
            // Picks which anchor state the ctrl and shift branches use: parameter-track items use
            // the parameter selection and everything else uses the block selection.
            var data = item is IFeatureTrackParameterBlockViewModel ? _parameterSelection : _blockSelection;
            if (item == null)
            {
                //there is no item selected, unselect all items
                foreach (var block in StartBlock.GetForwardFlattened(false, false, true))
                {
                    block.Selected = false;
                }

                foreach (var block in StartParameter.GetForwardFlattened(false, false, true))
                {
                    block.Selected = false;
                }

                _blockSelection.LastSelected = null;
                _parameterSelection.LastSelected = null;

                return;
            }

            if (!ctrl && !shift)
            {
                //ctrl and shift not pressed, we clicking on a item, unselect all parents/children 

                var selection = (item as IFeatureTrackUpdateable)?.Block as IHasValueBlock;
                // Only blocks whose value is a script selection clear the viewport selection, and
                // the clear is recorded as an action before the window resets it.
                if (selection?.__Value is IScriptSelectionBase)
                {
                    Actions.SelectionClearAction.Instance.Record();
                    InteractionWindow.ActiveWindow.ResetSelection();
                }

                if (item.Selected && fromMouse)
                {
                    // This block goes high in the level of things. When its selected its highlights everything below it.
                    // When clearing the others then im allowed to get the last block selected and not reselected this node over.
                    // So i wait for the mouse up event, if the user didnt drag the mouse then im good to unselect everything
                    // else i keep them selected.
                    _clearOthersSelectionOnMouseUp = item;
                    data.LastSelected = item;
                    return;
                }

                _clearOthersSelectionOnMouseUp = null;

                foreach (var block in StartBlock.GetForwardFlattened(false, false, true))
                {
                    block.Selected = false;
                }

                foreach (var block in StartParameter.GetForwardFlattened(false, false, true))
                {
                    block.Selected = false;
                }

                _blockSelection.LastSelected = null;
                _parameterSelection.LastSelected = null;

                item.Selected = true;

                // A plain click on a non-parameter item makes it the block anchor and stops here;
                // parameters go on to also highlight the block that uses them.
                if (!(item is IFeatureTrackBlockParameterViewModel parameter))
                {
                    _blockSelection.LastSelected = item;
                    return;
                }

                IFeatureTrackBlockViewModel last = null;
                // Walks the block track in order and selects only the first block that either is a
                // start block importing this parameter or, according to the dependency tracker,
                // depends on the parameter's block. If none matches, the block anchor stays null.
                foreach (var block in StartBlock.GetForwardFlattened(false, false, true))
                {
                    if (!(block is IFeatureTrackUpdateable updateBlock))
                    {
                        continue;
                    }

                    var dependencyTracker = ScriptEnvironment.FeatureTrackContext.BlockDependencyTracker;
                    var importsParameter = block is IStartBlockViewModel &&
                                           parameter is IFeatureTrackParameterBlockViewModel parameterBlock &&
                                           parameterBlock.ImportedParameter != null &&
                                           block.ImportedParameters.Contains(parameterBlock.ImportedParameter);
                    if (!importsParameter &&
                        !dependencyTracker.HasDependency(
                            ((IFeatureTrackBlockViewBase) updateBlock).Block.Moniker,
                            ((IFeatureTrackBlockViewBase) parameter).Block.Moniker))
                    {
                        continue;
                    }

                    last = block;
                    block.Selected = true;
                    break;
                }

                // The parameter anchor is only set for parameter-track items, so other parameter
                // view models leave it null after the clearing above.
                _blockSelection.LastSelected = last;

                if (item is IFeatureTrackParameterBlockViewModel)
                {
                    _parameterSelection.LastSelected = item;
                }

                return;
            }

            //only ctrl is pressed, toggle the item
            if (ctrl && !shift)
            {
                // The anchor is only set when none exists, so with ctrl the first item selected
                // stays the anchor, and deselecting an item does not clear it.
                item.Selected = !item.Selected;
                if (item.Selected)
                {
                    data.LastSelected = data.LastSelected ?? item;
                }

                return;
            }

            //non are selected yet, just add it
            if (data.LastSelected == null)
            {
                item.Selected = true;
                data.LastSelected = item;
                return;
            }


            // A drop zone stands in for its main item, so shift-clicking a drop zone selects up to
            // that item.
            if (item is IFeatureTrackDropZoneBlockViewModel dropZone)
            {
                item = dropZone.MainItem;
            }

            //check the item is above/below rather then other elements before it, then we walk forward instead of back
            if (item.GetForwardFlattened(false, true, true).ToList().Contains(data.LastSelected))
            {
                foreach (var fTrackViewBase in item.GetForwardFlattened(false, true, true))
                {
                    //walk through all elements so we can select nested elements properly
                    fTrackViewBase.Selected = true;
                    if (fTrackViewBase == data.LastSelected)
                    {
                        return;
                    }
                }
            }
            else
            {
                foreach (var fTrackViewBase in data.LastSelected.GetForwardFlattened(false, true, true))
                {
                    fTrackViewBase.Selected = true;
                    if (fTrackViewBase == item)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Puts a script block into debug mode. Returns true when a debug session is already
        /// running, false when the block cannot be debugged or its preceding model cannot be
        /// brought to the required state, and true once debugging has started.
        /// </summary>
        public bool StartScriptDebug(IFeatureTrackBlockViewModel block)
        {
            if (_debuggingBlock != null)
            {
                return true;
            }

            // The selection tool and the error flags are reset before the block is checked, so
            // they change even when the method then returns false.
            Session.Current.ScriptingContext.SetSelectionTool();

            foreach (var block1 in StartBlock.GetForwardFlattened(true, false, false))
            {
                block1.HasError = false;
            }

            if (block == null || block.State == UndoState.Undo ||
                !(block is IOblaLioFeatureTrackBlockViewModel oblaLioBlock) ||
                !(oblaLioBlock.Block is IScriptBlock scriptBlock))
            {
                return false;
            }

            var success = false;
            // Binding the interpreter's "self" variable to the script block can fail while the
            // interpreter is locked, so it is tried up to 100 times in a row before an error
            // status is reported.
            for (var i = 0; i < 100; i++)
            {
                if (ScriptEnvironment.Interpreter.TrySetVariable("self", scriptBlock))
                {
                    success = true;
                    break;
                }
            }

            if (!success)
            {
                OblaLio.ApplicationManager.Application.ReportStatus(
                    "Unable to debug script: Interpreter is locked", StatusMessageType.Error, null);
                return false;
            }

            // Make sure the sketch is up-to-date
            if (block.Parent is IFeatureTrackSketchBlockViewModel sketchBlock && block != sketchBlock.PostSketchBlock &&
                block != sketchBlock.DimensionBlock)
            {
                ActivateBlockCommand.ExecuteCommand(sketchBlock, this, false);

                for (var undoState = sketchBlock.GetUndoState(); undoState != null; undoState = undoState.NextBlock?.GetUndoState())
                {
                    undoState.ClearModelState(true);
                }
            }

            var previousBlockFlattened = block.GetPreviousBlockFlattened(true, false);

            // Activates the block just before this one, so the model shows what the script
            // receives as its input.
            ActivateBlockCommand.ExecuteCommand(previousBlockFlattened, this, false);

            previousBlockFlattened.Refresh(false);

            // Debugging needs this block undone and the previous block redone without pending
            // regeneration; if that is not already so, a regeneration is tried from the previous
            // block.
            if (block.State != UndoState.Undo || previousBlockFlattened.State != UndoState.Redo ||
                previousBlockFlattened.RegenerateRequired)
            {
                _runManager.Regenerate(previousBlockFlattened as IFeatureTrackUpdateable, true, false, true);
            }

            // The same condition is tested again after regeneration, and debugging is abandoned if
            // the model still is not in that state.
            if (block.State != UndoState.Undo || previousBlockFlattened.State != UndoState.Redo ||
                previousBlockFlattened.RegenerateRequired)
            {
                return false;
            }

            // A session command is opened before the debug starts, with the block title as its
            // name.
            Session.Current.StartCommand(block.Title, false, false, true);
            scriptBlock.__StartDebug();

            // Clears the model state of this block and of every block after it along the NextBlock
            // chain.
            for (var undoState = oblaLioBlock.GetUndoState(); undoState != null; undoState = undoState.NextBlock?.GetUndoState())
            {
                undoState.ClearModelState(true);
            }

            // Recording the debugging block makes later calls return early, and a script inside a
            // sketch also re-enters that sketch.
            _debuggingBlock = scriptBlock;
            if (block.Parent is IFeatureTrackSketchBlockViewModel parentSketchBlock)
            {
                ActiveSketchBlock = parentSketchBlock;
                ActiveSketchBlock.InSketch = true;
            }

            return true;
        }

        /// <summary>
        /// Collects the blocks that can feed a value of the given type to startBlock:
        /// parameter-track blocks when the type is numeric, and variable blocks found by walking
        /// backward from startBlock. A null valueType skips the value-type filter, and a startBlock
        /// that is not a block view model gives an empty list.
        /// </summary>
        IList<IFeatureTrackBlockViewBase> IFeatureTrackParameterManager.GetParametersOfType(
            Type type,
            IFeatureTrackBlockViewBase startBlock,
            ScriptValueType? valueType)
        {
            var parameters = new List<IFeatureTrackBlockViewBase>();
            // Any selection subtype is widened to the selection base type, so every
            // selection-typed variable counts as a match.
            if (typeof(IScriptSelectionBase).IsAssignableFrom(type))
            {
                type = typeof(IScriptSelectionBase);
            }

            if (!(startBlock is IFeatureTrackBlockViewModel actual))
            {
                return parameters;
            }

            if (ScriptHelper.IsNumericType(type))
            {
                foreach (var parameterBlock in StartParameter.GetForwardFlattened(true, false, false).OfType<IFeatureTrackBlockViewBase>())
                {
                    if (valueType != null)
                    {
                        if (!(parameterBlock.Block is IParameterBlock paramBlock) || paramBlock.__ValueType == null ||
                            OblaLio.ViewModels.Script.ScriptValueTypeHelper.GetInternal(paramBlock.__ValueType.Value) != valueType)
                        {
                            continue;
                        }
                    }

                    parameters.Add(parameterBlock);
                }
            }

            foreach (var item2 in actual.GetBackwardFlattened(true, false, false).OfType<IFeatureTrackBlockVariableViewModel>())
            {
                if (!(((IFeatureTrackBlockViewBase) item2).Block is IExpressionBlock expressionBlock))
                {
                    continue;
                }

                // When either type is non-numeric, only type compatibility counts (a null type
                // accepts all), and AddUnique keeps an entry from being added twice.
                if (!ScriptHelper.IsNumericType(expressionBlock.__Type) || !ScriptHelper.IsNumericType(type))
                {
                    if (type == null || type.IsAssignableFrom(expressionBlock.__Type))
                    {
                        CollectionHelper.AddUnique(parameters, (IFeatureTrackBlockViewBase) item2);
                    }

                    continue;
                }

                // Numeric variables pass the value-type filter if their override equals valueType
                // or their parameter's numerical value has a matching value type. A numerical
                // value with no value type also passes.
                if (valueType != null)
                {
                    if (!(((IFeatureTrackBlockViewBase) item2).Block is IExpressionBlock block) ||
                        (block.__ValueTypeOverride != valueType && (!(block.__Parameter?.Parameter?.Value is INumericalExpressionValue value) ||
                                                           (value.ValueType != null && OblaLio.ViewModels.Script.ScriptValueTypeHelper.GetInternal(value.ValueType.Value) != valueType))))
                    {
                        continue;
                    }
                }

                parameters.Add((IFeatureTrackBlockViewBase) item2);
            }

            return parameters;
        }

        /// <summary>
        /// Records a change between sketching and non-sketching as an undoable session command.
        /// Nothing is recorded while a file is loading, while the undo manager is rolling, or when
        /// the license settings exclude it.
        /// </summary>
        private void ActiveWindowOnSectionModeChanged(object sender, EventArgs e)
        {
            if (FileLoading)
            {
                return;
            }

            if (License.Instance.JournalOldSketch)
            {
                return;
            }

            if (UndoManagerBase.Instance.IsRolling || !License.Instance.IsSuperSketcherEnabled)
            {
                return;
            }

            // The mode is captured before the command runs, so the action and the command title
            // both use the state at the time of the event.
            var isSketching = IsSketching;
            Session.Current.ExecuteCommand(
                isSketching
                    ? "Start Sketching"
                    : "End Sketching", () =>
                {
                    var action = new FeatureTrackChangeSketchModeUndoAction(this, isSketching);
                    action.Apply();
                    Session.Current.AddUndoAction(action.GetRedoAction());
                });
        }

        /// <summary>
        /// Turns the sketch session that just ended into either an update of the active sketch
        /// block or a new sketch block. Nothing happens when there is no sketch data or no sketch
        /// script generator is found for the API version.
        /// </summary>
        private void EndSketch()
        {
            if (_sketchData == null || _sketchData.IsEmpty)
            {
                return;
            }

            if (!(Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GetSketchGenerator(ScriptEnvironment.ApiVersion) is
                ISketchScriptGenerator scriptGenerator))
            {
                return;
            }

            // The field is cleared before any command runs, so the same sketch data cannot be
            // committed twice.
            var sketchData = _sketchData;
            _sketchData = null;

            var dataToCheck = new HashSet<IDatum>();
            var toApply = new List<IFeatureTrackSketchUndoStep>();
            IFeatureTrackUndoStep toRecord = null;

            var addedCommand = false;
            // Splits the recorded sketch steps. Leading steps with no initializer or an
            // AddToPreScript initializer go only to toApply; from the first other step on, every
            // step is merged into toRecord. A step that sets a new sketch plane with a datum gets
            // a datum-creation script and goes to both lists. For steps P (AddToPreScript), Q
            // (not), R (AddToPreScript), toApply is P and toRecord is Q merged with R.
            foreach (var undoStep in _sketchingCommands)
            {
                var initializer = undoStep.Scripter as ISketchCommandInitializer;

                if (undoStep.Datum is IDatum datum)
                {
                    dataToCheck.Add(datum);
                }

                if (initializer is SetNewSketchCommandInitializer command &&
                    command.NewOrBestDatum != null)
                {
                    initializer.Script =
                        scriptGenerator.GenerateScriptForCreateDatum("Sketching Plane");
                    toApply.Add(undoStep);
                }
                else if (!addedCommand && (initializer == null || initializer.AddToPreScript))
                {
                    toApply.Add(undoStep);
                    continue;
                }

                addedCommand = true;
                toRecord = toRecord != null
                    ? toRecord.Merge(undoStep)
                    : undoStep;
            }

            // The current temp action, step and scripter are handed to the command and then
            // cleared, so the next sketch starts from empty state.
            var tempCreatedAction = _currentTemp;
            var newCreatedAction = _currentStep;
            var scripter = _currentScripter;
            if (scripter != null)
            {
                scripter.Script = scriptGenerator.ModifyScriptForSurfaceSolidificationCheck(scripter);
            }

            _currentStep = null;
            _currentTemp = null;
            _currentScripter = null;

            if (ActiveSketchBlock != null)
            {
                Session.Current.ExecuteCommand(
                    new UpdateSketchBlockCommand(ActiveSketchBlock, toApply, sketchData, scripter, 
                        toRecord, tempCreatedAction, newCreatedAction, this));

                // ActiveSketchBlock is checked again after the command runs before the sketch
                // flags are reset and the block is released.
                if (ActiveSketchBlock != null)
                {
                    ActiveSketchBlock.InSketch = false;
                    ActiveSketchBlock.DimensionBlock.Block.__Force = false;
                    ActiveSketchBlock.SketchBlock.Block.__Force = false;
                    ActiveSketchBlock = null;
                }

                return;
            }

            // Without an active sketch block, a new sketch block is created on the XY plane from a
            // generated plane-selector script.
            var planeGenerator = new PlaneSelectorGenerator(Plane.PlaneXY, null, 0);
            Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(planeGenerator);
            if (!Context.BlockFactory.TryCreateSketchBlock(planeGenerator.Script, out var block,
                    out var scriptBlock))
            {
                return;
            }

            if (!(block is IFeatureTrackSketchBlockViewModel sketchBlockViewModel))
            {
                return;
            }

            var previousBlock = ActiveBlock;
            // Climbs out of every parent whose last block child is the current block. If the
            // active block is the last child of a group that is itself the last child of another
            // group, the new sketch goes after the outer group.
            while (previousBlock.Parent != null && previousBlock.Parent.Children.OfType<IOblaLioFeatureTrackBlockViewModel>().LastOrDefault() == previousBlock)
            {
                previousBlock = previousBlock.Parent;
            }

            Session.Current.ExecuteCommand(
                new InsertSketchBlockCommand(sketchBlockViewModel, scriptBlock, previousBlock, toApply, sketchData,
                    scripter, toRecord, tempCreatedAction, newCreatedAction, this));
        }

        public void UnGroup(object sender, UICommandEventArgs args)
        {
        }

        /// <summary>
        /// Collapses the expanded, options and script views of every block in the block track and
        /// of every tool in the tool track.
        /// </summary>
        public void CollapseAll(object sender, UICommandEventArgs args)
        {
            foreach (var fTrackBlock in StartBlock.GetForwardFlattened(false, false, true))
            {
                fTrackBlock.Expanded = false;
                fTrackBlock.ShowOptions = false;
                fTrackBlock.ScriptOpen = false;
            }

            foreach (var fTrackBlock in FeatureTrackToolManager.Instance.StartTool.GetForwardFlattened(false, false, false))
            {
                fTrackBlock.Expanded = false;
                fTrackBlock.ShowOptions = false;
                fTrackBlock.ScriptOpen = false;
            }
        }

        /// <summary>
        /// Activates the first selected block; nothing happens when nothing is selected or that
        /// block is already active.
        /// </summary>
        public void Activate(object sender, UICommandEventArgs args)
        {
            var block = SelectedBlocks.FirstOrDefault();
            if (block == null)
            {
                return;
            }

            if (block == ActiveBlock)
            {
                return;
            }

            ActivateBlockCommand.ExecuteCommand(block, this);
        }

        public void CancelChange()
        {
        }

        public void Delete(object sender, UICommandEventArgs args)
        {
            // The sender's tag tells whether the delete came from the parameter panel; any other
            // tag, or none, deletes the selected blocks.
            var type = (sender as UICommand)?.Tag as ReplayPanelType?;
            // The view projection is saved and restored so that removing blocks leaves the camera
            // where it was.
            var view = InteractionWindow.ActiveWindow.ActiveView.Projection;
            if (type == ReplayPanelType.Parameter)
            {
                RemoveBlockCommand.UndoThenExecuteCommand(SelectedParameters, this, null);
            }
            else
            {
                RemoveBlockCommand.UndoThenExecuteCommand(SelectedBlocks, this);
            }

            InteractionWindow.ActiveWindow.ActiveView.Projection = view;

            // The selection tool is only reset for journal feature-track versions above 3.
            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 3)
            {
                Session.Current.ScriptingContext.SetSelectionTool();
            }
        }

        public void Load(object sender, UICommandEventArgs args)
        {
            // Loads from the last selected block that is not undone; nothing happens when every
            // selected block is undone.
            var block = SelectedBlocks.LastOrDefault(b => b.State != UndoState.Undo);
            if (block == null)
            {
                return;
            }

            // In the read-only tracking state under this application mode, an active simulation
            // block is marked as not loaded before the blocks are loaded and run.
            if (OblaLio.ApplicationHelper.Instance.IsDisco &&
                Session.Current.ScriptingContext.FeatureTrackEnvironment.TrackingState == FeatureTrackTrackingState.ReadOnly)
            {
                if (ActiveBlock is IFeatureTrackSimulationBlockViewModel m)
                {
                    m.Loaded = false;
                }
            }

            LoadBlocksAndRun(block);
        }

        public void Method(object sender, UICommandEventArgs args)
        {
            CreateMethodCommand.UndoAndExecute(SelectedBlocks, this);
        }

        public void Merge(object sender, UICommandEventArgs args)
        {
            CreateGroupCommand.UndoAndExecute(SelectedBlocks, this);
        }

        public void Paste(object sender, UICommandEventArgs args)
        {
        }

        public void Rebase(object sender, UICommandEventArgs args)
        {
        }

        public void OnSketchEnding()
        {
            _ = IsSketching;
        }

        /// <summary>
        /// Rebuilds the whole model and forces the imported data to update. Any active simulation
        /// is undone first and every block's model state is cleared.
        /// </summary>
        public void UpdateCAD(object sender, UICommandEventArgs args)
        {
            if (ActiveBlock is IFeatureTrackSimulationBlockViewModel block)
            {
                _runManager.Undo(block, false);
            }

            foreach (var fTrackViewBase in StartBlock.GetForwardFlattened(true, false, true))
            {
                var state = (fTrackViewBase as IFeatureTrackUpdateable)?.GetUndoState();
                state?.ClearModelState(true);
            }

            Refresh(false);

            // Without import data, the method stops after the refresh and no regeneration or
            // parameter notification takes place.
            var data = (StartBlock as IOblaLioFeatureTrackBlockViewModel)?.ImportData;
            if (data == null)
            {
                return;
            }

            try
            {
                // ForceUpdate is only meant to hold during this one regeneration; the finally
                // block clears it even when Regenerate throws.
                data.ForceUpdate = true;
                _runManager?.Regenerate(StartBlock as IFeatureTrackUpdateable, true, true, true);
                // Regeneration can replace the import data, so it is fetched again and the flag is
                // reset on the current object as well as on the original one.
                var current = (StartBlock as IOblaLioFeatureTrackBlockViewModel)?.ImportData;
                if (current == null)
                {
                    // If regeneration leaves no import data, the method returns here, and the
                    // parameter notifications below are not raised.
                    return;
                }

                current.ForceUpdate = false;
            }
            finally
            {

                data.ForceUpdate = false;
            }

            // After the forced update, the parameter command and the parameter-changed
            // notification are run, so views pick up the new values.
            Session.Current.ScriptingContext.UpdateParameterCommand?.OnExecuteFromTheApi();
            Session.Current.ScriptingContext.OnParametersChanged();
        }

        public void Regenerate(object sender, UICommandEventArgs args)
        {
            // Regenerates from the first selected block that is not undone; when there is none,
            // the null is passed on to ForceRegenerate.
            var block = SelectedBlocks.FirstOrDefault(b => b.State != UndoState.Undo);
            ForceRegenerate(block, true);
        }
    }
}
