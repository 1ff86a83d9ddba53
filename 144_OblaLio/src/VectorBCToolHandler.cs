/*
 * Drives creating and editing vector-valued boundary conditions in a window. Clicks are routed by
 * selection mode to pick locations, an origin or a direction, and each change rebuilds a vector
 * dimensioning scheme and a direction flip handle through HandleSelectionChanged. Values entered
 * in the scheme come back through dimScheme_ValueChangedVector. That handler either applies a
 * vector command to the edited condition at once, or, when exit-when-done is set, creates the
 * conditions and leaves the tool. Flags such as isDirectionChange, isSettingValueBySelection and
 * isPostCommandExecute briefly change how the hub, the handler and the selection handler behave.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.SessionCore;
    using OblaLio.SpecialResultsFoundation;
    using OblaLio.SpecialResultsFoundation.Commands;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;

    #region BaseBCToolHandler->VectorBCToolHandler

    /// <summary>
    /// Tool handler for boundary conditions that carry a vector value.
    /// </summary>
    internal class VectorBCToolHandler : BaseBCToolHandler
    {
        /// <summary>
        /// Start and end points of a two-click direction pick; the end is only filled once a start
        /// exists, and both are cleared after a direction is derived or when an object supplies its
        /// own direction.
        /// </summary>
        protected Point3D? dirPointStart;
        protected Point3D? dirPointEnd;
        /// <summary>
        /// Origin reported by the direction lookup on a clicked object, used by SelectedOrigin when
        /// no explicit origin was picked.
        /// </summary>
        protected Point3D? selectedDirOrigin;
        /// <summary>
        /// Magnitude of the last vector received from the dimensioning scheme;
        /// UpdateCurrentVectorValue falls back to it when there is no usable current vector.
        /// </summary>
        protected double? currentMagnitude;
        /// <summary>
        /// Survives resets so a new scheme can still be seeded with a usable vector after the
        /// current one is cleared or zero; only OnEnabled and the CurrentVectorValue setter write
        /// it.
        /// </summary>
        protected Vector lastNoneZeroVector;
        protected Vector? currentVectorValue;
        /// <summary>
        /// While set, HandleSelectionChanged keeps the current vector instead of reloading it from
        /// an existing condition, so a flipped direction survives the rebuild.
        /// </summary>
        protected Flag isDirectionChange = false;
        /// <summary>
        /// At most one handle is kept; ClearHandle removes it from both the tool and the window's
        /// root object before a new one is made.
        /// </summary>
        protected SpecialResultsBcDirectionFlipHandle dirHandle;

        public VectorBCToolHandler(
            SpecialResultsBCTool tool,
            IInteractionWindow window,
            MainForm mainForm,
            SpecialResultsBCToolOptions options)
            : base(tool, window, mainForm, options) { }

        protected override bool IsVectorType => true;

        public override bool HasDirection => true;

        public override SelectionMode ToolSelectionMode
        {
            // A pending alternate selection on the window overrides the stored mode and forces
            // direction picking.
            get => this.Window.NextSelectionAlt ? SelectionMode.Direction : this.selectionMode;
            set
            {
                // Skipping an unchanged value avoids a redundant scene update.
                if (this.selectionMode == value)
                {
                    return;
                }
                this.selectionMode = value;
                // Keeps the window's alternate selection flag in step with the mode, so the getter
                // reports Direction exactly when that mode was set.
                this.Window.NextSelectionAlt = this.selectionMode == SelectionMode.Direction;
                this.Window.UpdateScenes(UpdateSceneType.UpdateTransition);
            }
        }

        #region Partial dimensioning scheme properties.

        /// <summary>
        /// Falls back to the origin found while picking a direction, so the scheme has an origin
        /// even if none was picked explicitly.
        /// </summary>
        public override Point3D? SelectedOrigin => this.selectedOrigin ?? this.selectedDirOrigin;

        protected Vector? CurrentVectorValue
        {
            get => this.currentVectorValue;
            set
            {
                // A vector whose X is NaN is ignored, so an invalid entry leaves the previous
                // value in place.
                if (this.currentVectorValue == value || (value != null && double.IsNaN(value.Value.X)))
                {
                    return;
                }
                this.currentVectorValue = value;
                // A null or zero vector is stored but never becomes the last non-zero vector;
                // after resetting to null, an earlier (2,0,0) is still remembered.
                if (this.currentVectorValue != null && !this.currentVectorValue.Value.Direction.IsZero)
                {
                    this.lastNoneZeroVector = this.currentVectorValue.Value;
                }
            }
        }

        public Point3D? RenderedDirStartPoint => this.dirPointStart;

        public Point3D? RenderedDirEndPoint => this.dirPointEnd;

        #endregion

        #region Overrides.

        protected override void OnEnabled()
        {
            // Seeds the fallback vector along X with the type's default magnitude: length 1E-4 for
            // MgCurrentLoad, otherwise length 1.
            this.lastNoneZeroVector = this.bcType == BoundaryConditionType.MgCurrentLoad
                ? Direction.DirX.UnitVector * this.DefaultValue
                : Direction.DirX.UnitVector;
            this.SetDefaultExpandVector();
            // During undo or redo the session roll handler rebuilds the scheme instead, so it is
            // skipped here.
            if (!UndoManagerBase.Instance.IsRolling)
            {
                this.HandleSelectionChanged();
            }
        }

        protected override void OnDisabled()
        {
            // Removes the flip handle so it does not stay attached to the tool after deactivation.
            this.ClearHandle();
        }

        /// <summary>
        /// Magnitude used when no vector is known: 1E-4 for current loads, 1 for every other type.
        /// </summary>
        private double DefaultValue => this.bcType == BoundaryConditionType.MgCurrentLoad ? 1E-4 : 1;

        protected void SetDefaultExpandVector()
        {
            // Vector types start with the per-component fields collapsed.
            if (NominalBoundaryCondition.IsVectorBCType(bcType))
            {
                showVectorCompByDefault = false;
            }
        }

        protected override void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // Besides the cases below, a selection made outside location mode, or while an origin
            // is already chosen for a type that uses one, leaves the current vector and scheme
            // untouched.
            if (this.isPostCommandExecute
                || this.ToolSelectionMode != SelectionMode.Location
                || (e.OldSelection != null
                    && e.OldSelection.Intersect(this.CurrentContext.SelectionPoints).Any())
                || (this.HasOrigin && this.SelectedOrigin != null))
            {
                // There are three cases:
                // 1. The select action is undo/redo.
                // Nothing is changed when the selection come from RootContext (undo or redo).
                // Otherwise, will reset some value caused mis-displaying when toggle undo.
                // 2. On post command execute.
                // Set the selection back to the infactory, causing infloop, if not ignore.
                // 3. Select faces.
                // Methods like ExecuteMethod in RibbonButton sets the tool's context,
                // The Preselection of that context will be got as SelectionPoints,
                // while CurrentContext.SelectionPoints is current window's.
                // The preselection(SelectionPoints) equals to SelectionPoints is not changed here.
                // Sel should never be null.
                return;
            }

            // Clear dimension work lays.
            this.ClearAllDimensions();

            // The previous selection's direction, origin and pending direction points no longer
            // apply to the new selection.
            this.ResetDirectionAndOrigin();
            this.dirPointStart = null;
            this.dirPointEnd = null;

            this.HandleSelectionChanged();
        }

        #endregion

        #region Events.

        // Dim scheme events.
        private void dimScheme_ValueChangedVector(
            object sender, ValueChangedEventArgs<Vector> e)
        {
            // The multi-field flag that moves focus to the max value field is held false while
            // this handler runs.
            using (new SetFlag(SrMultiFieldDimensioningScheme.SetFocusToMaxValueField, false, true))
            {
                // The sender may not be a vector scheme, in which case no handle is rebuilt here.
                var dimScheme = sender as SpecialResultsVectorDimensioningScheme;
                var newValue = e.NewValue;
                // Without an edited condition the value only updates tool state and may create
                // conditions; with one, it is applied to that condition through a command at once.
                if (!this.IsEdit)
                {
                    // This could be modified by the scheme.
                    this.CurrentVectorValue = newValue;

                    // Remembered so later direction picks reuse this length.
                    this.currentMagnitude = this.CurrentVectorValue.Value.Magnitude;
                    // Rebuilds the scheme and replaces this.dimScheme; the handle is then rebuilt
                    // at the sending scheme's origin along the stored direction.
                    this.HandleSelectionChanged();

                    // We there's dim scheme, add the handle to it.
                    if (this.CurrentVectorValue != null && dimScheme != null)
                    {
                        this.ClearHandle();
                        this.SetupHandle(dimScheme.Origin, this.CurrentVectorValue.Value.Direction);
                    }

                    // Only apply the BC if the exit when done flag is set and
                    //   the multi-field scheme is not expanded.
                    if (this.exitWhenDone && !this.multiFliedDimExpanded && !isSettingValueBySelection)
                    {
                        // Returns null when nothing can be completed or the command fails; on
                        // success PostCommandExecute has already run inside.
                        var resultBcs = this.ExecuteBcCommand();

                        // no matther it's successful, exit in any condition.
                        if (TryExitTool())
                        {
                            // Change into select tool.
                            this.SetSelection(resultBcs);
                        }
                    }
                }
                else
                {
                    // Applies the new vector to the edited condition together with the current
                    // selection.
                    var command = new SpecialResultsBCVectorCommand(
                        this.Window,
                        this.CurrentSolutionEval,
                        CollectionHelper.Create(this.editBc),
                        this.GetCurrentSelection(),
                        this.bcType,
                        newValue);
                    // A rejected command leaves nothing valid to show, so the dimensions are
                    // cleared and the tool stays open.
                    if (!Session.Current.ExecuteCommand(command))
                    {
                        this.ClearAllDimensions();
                        return;
                    }

                    // Exit the tool
                    if (!this.multiFliedDimExpanded && !isSettingValueBySelection && TryExitTool())
                    {
                        // Selects the conditions produced by the command after leaving the tool.
                        this.SetSelection(command.ResultBCs);
                    }
                    else
                    {
                        // Staying in the tool, the handle follows the edited condition's stored
                        // direction and the scheme is redrawn with its current expansion state.
                        if (dimScheme != null)
                        {
                            this.ClearHandle();
                            this.SetupHandle(dimScheme.Origin,
                                this.editBc.VectorValue.Direction);
                            ((SrMultiFieldDimensioningScheme)dimScheme).Update(((SrMultiFieldDimensioningScheme)dimScheme).Expanded);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the scheme after undo or redo so it shows the rolled condition values.
        /// </summary>
        protected override void Session_Rolled(object sender, SessionRollEventArgs e)
        {
            // When redo or undo the bc is not changing due to the flag.
            //   And also, not null refered for editBc or editReferencedEntities is possiable.
            this.HandleSelectionChanged();
        }

        protected void FlipDirection()
        {
            // Nothing to flip without a handle or a non-zero vector.
            if (this.dirHandle == null
                || this.CurrentVectorValue == null
                || this.CurrentVectorValue.Value.Direction.IsZero)
            {
                return;
            }

            // Negation keeps the magnitude: (0,0,5) becomes (0,0,-5), and the setter records it as
            // the last non-zero vector.
            this.CurrentVectorValue = -this.CurrentVectorValue;
            this.dirHandle.Direction = this.CurrentVectorValue.Value.Direction;
            // The flag stops the rebuild from reloading the edited or existing condition's value
            // over the flipped one.
            using (new SetFlag(this.isDirectionChange, true, true))
            {
                this.HandleSelectionChanged();
            }
            this.Window.UpdateScenes(UpdateSceneType.UpdateTransition);
        }

        #endregion

        protected void SetupHandle(Point3D origin, Direction direction)
        {
            // The reference evaluation comes only from a multi-field scheme; any other scheme
            // leaves it null.
            IEvaluation currentElevOrEndpoint = null;
            if (this.dimScheme is SrMultiFieldDimensioningScheme scheme)
            {
                currentElevOrEndpoint = scheme.ReferenceEval;
            }
            // Without a reference only these two types still get a handle; every other type
            // returns with no handle.
            if (this.bcType != BoundaryConditionType.MgFluidDynamicsBodyForces
                && this.bcType != BoundaryConditionType.PlasticStrainScaling
                && currentElevOrEndpoint == null)
            {
                return;
            }
            // These four body-force and gradient types create the handle in reversed form.
            bool isReverse = this.bcType == BoundaryConditionType.MgFluidDynamicsBodyForces
                || this.bcType == BoundaryConditionType.HfFluidDynamicsBodyForces
                || this.bcType == BoundaryConditionType.CfdFluidDynamicsBodyForces
                || this.bcType == BoundaryConditionType.CfdAdditionalFluidGradient;
            var flip = new Action(this.FlipDirection);
            // The handle calls FlipDirection when activated and is registered with the tool.
            this.dirHandle = SpecialResultsBcDirectionFlipHandle.Create(
                this.Window, origin, direction, currentElevOrEndpoint, flip, isReverse);
            this.tool.AddHandle(this.dirHandle);
        }

        protected void ClearHandle()
        {
            // Does nothing when no handle exists, so callers can clear unconditionally before
            // SetupHandle.
            if (this.dirHandle != null)
            {
                this.tool.RemoveHandle(this.dirHandle);
                this.Window.RootUIObject.Remove(this.dirHandle);
                this.dirHandle = null;
            }
        }

        protected override void ResetDirectionAndOrigin()
        {
            // Reset direction (but do not reset dimscheme). This allows handling undo/redo.
            this.selectedOrigin = null;
            // Setting null leaves lastNoneZeroVector unchanged, so the next scheme can still start
            // from the previous non-zero vector.
            this.CurrentVectorValue = null;
            // Direction selection related info
            this.selectedDirOrigin = null;
            this.dirPointStart = null;
            this.dirPointEnd = null;
        }

        protected override bool TryExitTool()
        {
            // Leaves only when exit-when-done is set, another tool lies below this one on the
            // stack, and no multi-field scheme is expanded; otherwise returns false and stays.
            if (!this.exitWhenDone
                || this.Window.ToolStack.Count <= 1
                || this.dimScheme is SrMultiFieldDimensioningScheme { Expanded: true }
                || this.multiFliedDimExpanded)
            {
                return false;
            }
            this.tool.ExitTool();
            return true;
        }

        protected override void UpdateOriginDirection()
        {
            this.ClearHandle();

            // Replays the scheme's current vector through the value-changed handler as if it had
            // been entered.
            if (this.dimScheme is SpecialResultsVectorDimensioningScheme dimScheme)
            {
                var newOrigin = dimScheme.Vector;
                // With no current vector yet, the old and new values passed on are the same.
                if (this.CurrentVectorValue == null)
                {
                    this.CurrentVectorValue = newOrigin;
                }
                var oldOrigin = this.CurrentVectorValue.Value;
                // The flag stops the handler from creating conditions and exiting; in edit mode
                // the command still runs but the tool does not exit.
                using (new SetFlag(this.isSettingValueBySelection, true, true))
                {
                    this.dimScheme_ValueChangedVector(
                        dimScheme,
                        new ValueChangedEventArgs<Vector>(
                            newOrigin,
                            oldOrigin
                        )
                    );
                }
            }
        }

        protected override void StartClickOrigin()
        {
            // Only an evaluation can supply an origin; clicking nothing tries to complete and
            // leave instead.
            if (this.CurrentContext.Preselection is IEvaluation preselection)
            {
                // Not for the maincontent, but integrate into BC. If not keep this, the setting wont change.
                this.selectedOriginReference = preselection;

                // The origin point comes from the clicked evaluation.
                this.selectedOrigin = NominalBoundaryCondition.GetPointFromEval(preselection);
                // An existing vector wins; only when none exists is a direction read from the
                // clicked object, which also fills selectedDirOrigin.
                if (this.CurrentVectorValue == null)
                {
                    var directionFromObject = TransformHelper.GetDirectionFromObject(preselection, out this.selectedDirOrigin);
                    this.UpdateCurrentVectorValue(directionFromObject);
                }
                this.HandleSelectionChanged();
            }
            else
            {
                // This should always auto exit tool, if selection nothing.
                this.TryCompleteAndExitTool();
            }
            // Redraws the origin display in both branches.
            this.Window.UpdateScenes(UpdateSceneType.UpdateOrigin);
        }

        protected virtual void StartClickDirection()
        {
            if (this.CurrentContext.Preselection is IEvaluation preselection)
            {
                // do not invert the direction, because the inverted not known by uesr while using.
                var directionFromObject = TransformHelper.GetDirectionFromObject(preselection, out this.selectedDirOrigin);
                // Try get direction from object, mostly line and surface.
                if (directionFromObject == null)
                {
                    // Points direction.
                    if (this.dirPointStart == null)
                    {
                        // First click of a point-to-point pick stores the start and waits for a
                        // second point.
                        this.dirPointStart = NominalBoundaryCondition.GetPointFromEval(preselection);
                    }
                    else if (this.dirPointEnd == null)
                    {
                        // Second click supplies the end; both points are cleared below once a pair
                        // is complete.
                        this.dirPointEnd = NominalBoundaryCondition.GetPointFromEval(preselection);
                    }

                    // The start point serves as origin while the pick is in progress.
                    this.selectedDirOrigin = this.dirPointStart;
                    if (this.dirPointStart != null && this.dirPointEnd != null)
                    {
                        // Direction runs from start to end, e.g. start (1,0,0) and end (1,0,4)
                        // give +Z; identical points give a zero direction, which is discarded.
                        directionFromObject = (this.dirPointEnd.Value - this.dirPointStart.Value).Direction;
                        if (directionFromObject.Value.IsZero)
                        {
                            directionFromObject = null;
                        }
                        // Clearing both points lets the next click begin a new pair.
                        this.dirPointStart = null;
                        this.dirPointEnd = null;
                    }
                }
                else
                {
                    // An object with its own direction cancels any half-finished point pick.
                    this.dirPointStart = null;
                    this.dirPointEnd = null;
                }

                // A null direction, from a first point only or a zero-length pair, leaves the
                // vector unchanged, but the scheme is still rebuilt.
                this.UpdateCurrentVectorValue(directionFromObject);
                this.HandleSelectionChanged();
            }
            else
            {
                this.TryCompleteAndExitTool();
            }
        }

        protected override void StartClickLocation()
        {
            // Outside multi-click mode a click first tries to complete and exit; selection only
            // happens when that fails.
            if (!this.isMultiClick && !this.TryCompleteAndExitTool())
            {
                // Incase Rectangle selection, we do not save and use preselection but the selection.
                if (!this.SetEditBc(Window.RootContext.Preselection))
                {
                    // When the root preselection is not taken as an edited condition, the window
                    // makes the selection with SuspendValidation set.
                    using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                    {
                        this.Window.HandleSelection();
                    }
                }

                var context = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
                // The last selection point anchors the next scheme.
                this.lastSelectionPoint = context.SelectionPoints.LastOrDefault().ApproximatePoint;

                this.HandleSelectionChanged();
            }
        }

        /// <summary>Start dragging the selection</summary>
        public override void StartClick(ILine cursorRay)
        {
            // If the user clicks on a toolhandler, don't do any selection changes.
            // Also keep the focus on the dimscheme textbox.
            if (this.tool.SelectedHandle != null
                || this.Window.HandleHit != null
                || SpecialResultsBCTool.IsDimTextBoxFocusChange)
            {
                // Clicks on a handle, or while the dimension text box is taking focus, change
                // nothing.
                return;
            }
            // Dispatches by mode; any other mode does nothing.
            if (this.ToolSelectionMode == SelectionMode.Origin)
            {
                this.StartClickOrigin();
            }
            else if (this.ToolSelectionMode == SelectionMode.Direction)
            {
                this.StartClickDirection();
            }
            else if (this.ToolSelectionMode == SelectionMode.Location)
            {
                this.StartClickLocation();
            }
        }

        protected void UpdateCurrentVectorValue(
            Direction? newDirection)
        {
            // A null direction is ignored and keeps the current vector.
            if (newDirection != null)
            {
                var newMagDir = newDirection.Value;
                double currentMag;
                // Keeps the current length: a vector (0,3,0) turned toward +X becomes (3,0,0).
                if (this.CurrentVectorValue != null && !this.CurrentVectorValue.Value.Direction.IsZero)
                {
                    currentMag = this.CurrentVectorValue.Value.Magnitude;
                }
                else
                {
                    // With no usable vector the last scheme magnitude is used, else the type
                    // default, e.g. 1E-4 for a current load.
                    currentMag = this.currentMagnitude ?? this.DefaultValue;
                }
                this.CurrentVectorValue = newMagDir * currentMag;
            }
        }

        /// <summary>
        /// Rebuilds the vector scheme and handle for the selection or edited condition, and tries
        /// to leave the tool when there is neither.
        /// </summary>
        internal override void HandleSelectionChanged()
        {
            // First clear.
            this.ClearAllDimensions();

            // Get current nominal bcs currently hovering over SR Evaluation.
            var newSelection = this.GetEvalOfSelection();
            if (newSelection != null || this.editBc.IsAlive())
            {
                // Update the selection.
                if (this.editBc.IsAlive())
                {
                    // Direction mode and a pending flip keep the vector being shaped instead of
                    // reloading the stored one.
                    if (this.ToolSelectionMode != SelectionMode.Direction && !this.isDirectionChange)
                    {
                        this.CurrentVectorValue = this.editBc.VectorValue;
                    }
                }
                else
                {
                    var inputPart = CurrentPartHelper.GetRootPart(this.Window);
                    // Without an edited condition, the first live existing condition of this
                    // tool's type on the selection supplies the starting vector.
                    var getAllBCInfo = NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(newSelection,
                        SolutionManager.CurrentSolution, inputPart);
                    var snm = getAllBCInfo.FirstOrDefault(b => b.IsAlive() && b.Type == this.BcType);
                    if (snm != null)
                    {
                        if (this.ToolSelectionMode != SelectionMode.Direction && !this.isDirectionChange)
                        {
                            this.CurrentVectorValue = snm.VectorValue;
                        }
                    }
                }

                // With nothing to apply to, no scheme is shown.
                if (!this.CanComplete)
                {
                    return;
                }

                // Create dimension scheme.
                var vectorScheme = new SpecialResultsVectorDimensioningScheme(
                    this.Window.RootUIObject,
                    this.bcType,
                    this.lastSelectionPoint,
                    this.CurrentVectorValue,
                    this.currentMagnitude,
                    this.lastNoneZeroVector);
                // The new scheme replaces the stored one, which was cleared at the top.
                this.dimScheme = vectorScheme;
                vectorScheme.ValueChanged += this.dimScheme_ValueChangedVector;

                // Sets up the dimensioning scheme.
                vectorScheme.Update(
                    newSelection,
                    this.editBc,
                    0,
                    showVectorCompByDefault || this.multiFliedDimExpanded);
                // This could change the default setting, value earlier than has been set again.
                this.showVectorCompByDefault = false;

                // If dimension change make it changed in the action,
                //   then make sure updated in selectionchanged.
                if (this.CurrentVectorValue == null)
                {
                    // A scheme built without a vector supplies its own, which becomes the current
                    // vector.
                    this.CurrentVectorValue = vectorScheme.Vector;
                }

                this.ClearHandle();
                // The handle is placed from the scheme's origin and vector, not from the stored
                // value.
                this.SetupHandle(vectorScheme.Origin, vectorScheme.Vector.Direction);
            }
            else
            {
                // Neither a selection nor an edited condition: clear and try to leave the tool.
                this.ClearAllDimensions();
                this.TryExitTool();
            }
        }

        /// <summary>
        /// Initializes the tool guide dialog.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectFaces"));
            // Could select origin, and could not select origin, but we need to get the direction from object, for example plane only eval.
            if (this.HasOrigin)
            {
                // The origin button appears only for types that use an origin; a direction can
                // still be taken from an object.
                dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectOrigin"));
            }
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectDirection"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideComplete"));
        }

        /// <summary>
        /// Gets a value indicating whether the complete button is enabled.
        /// </summary>
        public override bool CanComplete => this.IsActive && this.GetCurrentSelection().Any();

        /// <summary>
        /// Applies the changes to the create flow.
        /// </summary>
        protected override ICollection<INominalBoundaryCondition> ExecuteBcCommand()
        {
            // Always update models, and if possible return bcs, including null.
            if (!this.CanComplete)
            {
                return null;
            }
            var nominals = this.GetCurrentSelection();
            if (this.dimScheme is SpecialResultsVectorDimensioningScheme dimScheme)
            {
                // The value comes from the scheme rather than CurrentVectorValue, so it matches
                // what is displayed.
                var newVecValue = dimScheme.Vector;
                var command = new SpecialResultsBCVectorCommand(
                    this.Window,
                    this.CurrentSolutionEval,
                    this.EditBcs,
                    nominals,
                    this.bcType,
                    newVecValue);

                // On success post-processing runs before the results are returned; on failure null
                // is returned.
                if (Session.Current.ExecuteCommand(command))
                {
                    this.PostCommandExecute(command.ResultBCs);
                    return command.ResultBCs;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the dimension work lays
        /// We might need to clear multiple scheme or just one.
        /// </summary>
        /// <returns>dimension schema changed.</returns>
        protected override bool ClearAllDimensions()
        {
            // Clearing a multi-field scheme also removes the handle; the single-scheme path leaves
            // the handle in place.
            if (ClearDimSchemeMultiField())
            {
                this.ClearHandle();
                return true;
            }
            if (ClearDimScheme())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Post-processing the result of the command.
        /// In session stack, only the final result of the first command is tracked.
        /// </summary>
        protected override void PostCommandExecute(ICollection<INominalBoundaryCondition> resultBcs)
        {
            // isPostCommandExecute makes Window_SelectionChanged ignore the selection changes made
            // here, and SuspendValidation is set while selecting.
            using (new SetFlag(this.isPostCommandExecute, true, true))
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
            {
                if (!this.exitWhenDone)
                {
                    // The case has already handled. Must select nothing, or that
                    // selection will always blocked by the SuspendValidation flag.
                    this.CurrentContext.ClearSelection();
                }
                else
                {
                    // Continues editing the last created condition, so later value changes run the
                    // edit command on it.
                    this.editBc = resultBcs.LastOrDefault();
                    this.editOnly = true;
                    // An expanded multi-field scheme stays open on the new condition; otherwise
                    // the results are selected.
                    if (this.multiFliedDimExpanded
                        && this.IsEnabled)
                    {
                        this.HandleSelectionChanged();
                    }
                    else
                    {
                        this.SetSelection(resultBcs);
                    }
                }
            }
        }

        public override void Complete()
        {
            if (!this.IsActive)
            {
                return;
            }

            // Runs even without a scheme; the result may then be null.
            var resultBcs = this.ExecuteBcCommand();

            // Only clear if the dimensioning scheme exists.
            if (this.ClearAllDimensions())
            {
                // Drops the edited condition and direction state so the next use starts fresh.
                this.editBc = null;
                this.ClearHandle();
                this.ResetDirectionAndOrigin();
                this.Window.UpdateScenes(UpdateSceneType.UpdateTransition);
            }

            // Leaves only when another tool lies below, selecting the results before exiting.
            if (this.Window.ToolStack.Count > 1)
            {
                this.SetSelection(resultBcs);
                this.tool.ExitTool();
            }
        }
    }

    #endregion
}
