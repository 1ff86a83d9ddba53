/*
 * Builds remote force boundary conditions from three inputs: an origin reference, a direction and
 * the target faces held in the selection. Clicks in origin or direction mode update the shared
 * fields selectedOrigin, selectedOriginReference, selectedDirOrigin and CurrentVectorValue.
 * HandleSelectionChanged or UpdateRemoteForceDims then rebuilds a remote force dimensioning scheme
 * and its on-screen handle from those fields. The scheme's ValueChanged event feeds edits back
 * into the same fields. For a new condition, the handler waits until CanComplete holds and then
 * runs SpecialResultsBCRemoteForceCommand; when an existing condition is being edited, it runs
 * that command immediately. UpdateOriginDirection replays the current state through that event
 * handler, so programmatic changes follow the same path as typed ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using SetSelectionCommand = OblaLio.Commands.SetSelectionCommand;
using TransformHelper = OblaLio.Commands.TransformHelper;
using NominalBoundaryConditionHelper = OblaLio.SpecialResultsFoundation.NominalBoundaryConditionHelper;

namespace OblaLio
{
    /// <summary>
    /// The handler class for remote force boundary condition tool
    /// </summary>
    internal class RemoteForceBCToolHandler : VectorBCToolHandler
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="tool">SpecialResultsBCTool</param>
        /// <param name="window">IInteractionWindow</param>
        /// <param name="mainForm">MainForm</param>
        /// <param name="options">SpecialResultsBCToolOptions</param>
        public RemoteForceBCToolHandler(SpecialResultsBCTool tool, IInteractionWindow window, MainForm mainForm, SpecialResultsBCToolOptions options)
            : base(tool, window, mainForm, options)
        {

        }

        /// <summary>
        /// Get or set the ToolSelectionMode.
        /// </summary>
        public override SelectionMode ToolSelectionMode
        {
            // Holding Ctrl wins over everything and gives Normal mode, so faces can be picked in
            // any mode. Otherwise the window's alternate-selection flag forces Direction, and only
            // after that is the stored mode used.
            get
            {
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    return SelectionMode.Normal;
                }

                if (Window.NextSelectionAlt)
                {
                    return SelectionMode.Direction;
                }

                return selectionMode;
            }

            set
            {
                // Redundant sets are ignored, so scenes are not redrawn. Setting Direction raises
                // the window's alternate flag and any other mode lowers it, which keeps the getter
                // consistent with the stored value.
                if (selectionMode != value)
                {
                    selectionMode = value;
                    Window.NextSelectionAlt = selectionMode == SelectionMode.Direction;
                    Window.UpdateScenes(UpdateSceneType.Scenes, false, true);
                }
            }
        }

        /// <summary>
        /// Add dimensions of remote force/moment BC if needed.
        /// </summary>
        protected override void OnEnabled()
        {
            // Each enable starts from a +X fallback direction, which is handed to the dimensioning
            // scheme as the last non-zero vector.
            lastNoneZeroVector = Direction.DirX.UnitVector;
            SetDefaultExpandVector();

            // Origin seeding is skipped while undo or redo is rolling, so replayed state is not
            // overwritten.
            if (!UndoManagerBase.Instance.IsRolling)
            {
                var evalOfSelection = RootContext.Selection.LastOrDefault();
                // An edited remote force condition supplies its own origin reference. Otherwise,
                // the last selected evaluation becomes the reference only if a point can be taken
                // from it. If neither applies, the previous reference is kept.
                var vectorBC = editBc as IRemoteForceCondition;
                if (vectorBC != null)
                {
                    selectedOriginReference = vectorBC.OriginReference;
                }
                else
                {
                    if (evalOfSelection != null)
                    {
                        if (NominalBoundaryCondition.GetPointFromEval(evalOfSelection).IsSet)
                        {
                            selectedOriginReference = evalOfSelection;
                        }
                    }
                }

                if (selectedOriginReference != null)
                {
                    // For an edited condition, this point is immediately replaced by the
                    // condition's stored Origin, which may differ from the reference's own point.
                    selectedOrigin = NominalBoundaryCondition.GetPointFromEval(selectedOriginReference);

                    if (vectorBC != null)
                    {
                        CurrentVectorValue = vectorBC.VectorValue;
                        selectedOrigin = vectorBC.Origin;
                        HandleSelectionChanged();
                    }
                    else
                    {
                        // For a new condition, a direction is derived from the origin object. The
                        // selection is then cleared so the origin entity is not counted as a
                        // target face, and Normal mode lets the next clicks pick faces.
                        Direction? dirRef = TransformHelper.GetDirectionFromObject(selectedOriginReference, out selectedDirOrigin);
                        UpdateCurrentVectorValue(dirRef);
                        RootContext.ClearSelection();
                        UpdateRemoteForceDims();
                        ToolSelectionMode = SelectionMode.Normal;
                    }
                }
            }
        }

        /// <summary>
        /// Dimension settings event handler.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        private void remoteForceDimScheme_ValueChangedVector(object sender, ValueChangedEventArgs<Tuple<Point3D, Vector>> e)
        {
            // Focus is not moved to the max value field while the change is being absorbed.
            using (new SetFlag(SrMultiFieldDimensioningScheme.SetFocusToMaxValueField, false))
            {
                CurrentVectorValue = e.NewValue.Item2;
                currentMagnitude = CurrentVectorValue.Value.Magnitude;

                // Typed input, or input in origin mode, moves the origin. A programmatic update in
                // another mode stores Item1 as the direction origin instead.
                if (!isSettingValueBySelection || ToolSelectionMode == SelectionMode.Origin)
                {
                    selectedOrigin = e.NewValue.Item1;
                }
                else
                {
                    selectedDirOrigin = e.NewValue.Item1;
                }

                // While creating a new condition, the change only updates local state, the
                // dimensions and the handle; nothing is committed here unless the auto-complete
                // test below passes.
                if (!IsEdit)
                {
                    CurrentVectorValue = e.NewValue.Item2;
                    currentMagnitude = CurrentVectorValue.Value.Magnitude;
                    UpdateRemoteForceDims();

                    if (CurrentVectorValue != null)
                    {
                        if (SelectedOrigin != null)
                        {
                            ClearHandle();
                            SetupHandle(SelectedOrigin.Value, CurrentVectorValue.Value.Direction);
                        }
                    }
                    // Auto-complete fires only for typed input (not replayed selection) with the
                    // multi-field dimensions collapsed, the tool in exit-when-done mode and
                    // CanComplete true.
                    if (exitWhenDone && !multiFliedDimExpanded && !isSettingValueBySelection && CanComplete)
                    {
                        var resultBcs = ExecuteBcCommand();
                        // The new conditions are selected only if the tool actually exits.
                        if (TryExitTool())
                        {
                            SetSelection(resultBcs);
                        }
                    }

                    // Returning here keeps a new condition out of the edit path below.
                    return;
                }

                // In the edit path, each accepted value is committed at once, using the event's
                // origin and vector, with the position-on flag false.
                var cammand = new SpecialResultsBCRemoteForceCommand(Window, CurrentSolutionEval, EditBcs, GetCurrentSelection(), selectedOriginReference, e.NewValue.Item1, e.NewValue.Item2, false);
                if (Session.Current.ExecuteCommand(cammand))
                {
                    // Typed input with collapsed dimensions ends the edit and selects the results.
                    // Otherwise the dimensions and handle are rebuilt so editing can continue.
                    if (!multiFliedDimExpanded && !isSettingValueBySelection && TryExitTool())
                    {
                        SetSelection(cammand.ResultBCs);
                    }
                    else
                    {
                        HandleSelectionChanged();

                        if (CurrentVectorValue != null && SelectedOrigin != null)
                        {
                            ClearHandle();
                            SetupHandle(SelectedOrigin.Value, CurrentVectorValue.Value.Direction);
                        }
                    }
                }
                else
                {
                    // If the command is rejected, the dimensions are removed rather than left
                    // showing unapplied values.
                    ClearAllDimensions();
                }
            }
        }

        /// <summary>
        /// If the tool can exit when got valid selection.
        /// </summary>
        protected override bool TryCompleteAndExitTool()
        {
            // Returning false means a valid selection alone never completes and exits this tool.
            return false;
        }

        /// <summary>
        /// Updates the origin and direction.
        /// </summary>
        protected override void UpdateOriginDirection()
        {
            // Pushes the current origin and vector through the value-changed handler as if the
            // scheme had changed. With isSettingValueBySelection raised, the handler neither
            // auto-completes nor exits.
            ClearHandle();
            if (dimScheme is SpecialResultsRemoteForceDimensioningScheme scheme)
            {
                var oldValue = scheme.Vector;
                // Falling back to the scheme's vector guarantees a value for the .Value access
                // below.
                if (CurrentVectorValue == null)
                {
                    CurrentVectorValue = oldValue;
                }

                var newValue = CurrentVectorValue.Value;

                var oldPosition = scheme.Origin;
                // A selected origin overrides the scheme's. For example, with scheme origin
                // (0,0,0) and selected origin (1,2,3), the new position is (1,2,3).
                var newPosition = SelectedOrigin != null ? SelectedOrigin.GetValueOrDefault() : scheme.Origin;

                using (new SetFlag(isSettingValueBySelection, true))
                {
                    remoteForceDimScheme_ValueChangedVector(scheme, new ValueChangedEventArgs<Tuple<Point3D, Vector>>(new Tuple<Point3D, Vector>(oldPosition, oldValue), new Tuple<Point3D, Vector>(newPosition, newValue)));
                }
            }
        }

        /// <summary>
        /// Starts the click and sets values accordingly.
        /// </summary>
        protected override void StartClickOrigin()
        {
            // The preselected object becomes the origin reference and supplies the origin point.
            var preSelect = CurrentContext.Preselection;
            if (preSelect != null)
            {
                // Handles origins
                selectedOriginReference = preSelect;
                selectedOrigin = NominalBoundaryCondition.GetPointFromEval(preSelect);

                // A direction is derived from the origin object only if none exists yet, so an
                // already chosen direction survives picking a new origin.
                if (CurrentVectorValue == null)
                {
                    var dir = TransformHelper.GetDirectionFromObject(preSelect, out selectedDirOrigin);
                    UpdateCurrentVectorValue(dir);
                }

                // If the clicked object is an existing live condition, it becomes the edited
                // condition and its vector replaces the current one.
                SetEditBc(preSelect);
                if (NominalHelper.IsAlive(editBc))
                {
                    CurrentVectorValue = editBc.VectorValue;
                }

                // The last selection point anchors the dimensions. Switching to Normal lets the
                // following clicks pick target faces.
                lastSelectionPoint = RootContext.SelectionPoints.LastOrDefault().ApproximatePoint;
                HandleSelectionChanged();
                ToolSelectionMode = SelectionMode.Normal;
            }
            else if (!editOnly && !exitWhenDone)
            {
                // Clicking empty space, when the tool is neither edit-only nor exit-when-done,
                // resets it. The selection is cleared with validation suspended, and origin,
                // reference and direction origin are dropped.
                SetEditBc(preSelect);
                using (new SetFlag(SetSelectionCommand.SuspendValidation))
                {
                    RootContext.ClearSelection();
                }

                selectedOriginReference = null;
                selectedOrigin = null;
                selectedDirOrigin = null;
                ClearAllDimensions();
                HandleSelectionChanged();
            }

            // The scene is redrawn immediately on every origin click, including empty ones.
            Window.UpdateScenes(UpdateSceneType.Immediate, false, true);
        }

        /// <summary>
        /// Starts the click and sets values accordingly.
        /// </summary>
        protected override void StartClickDirection()
        {
            // A clicked object that carries its own direction gives the direction in one click.
            // Otherwise two point clicks define it.
            var preSelect = CurrentContext.Preselection;
            if (preSelect != null)
            {
                Direction? dirFromEval = TransformHelper.GetDirectionFromObject(preSelect, out selectedDirOrigin);
                {
                    if (!dirFromEval.HasValue)
                    {
                        // Handles directions
                        if (!dirPointStart.HasValue)
                        {
                            // The first point-like click fills the start and the second fills the
                            // end. For example, start (0,0,0) and end (0,0,5) give +Z, and both
                            // points are then reset for the next pair.
                            dirPointStart = NominalBoundaryCondition.GetPointFromEval(preSelect);
                        }
                        else if (!dirPointEnd.HasValue)
                        {
                            dirPointEnd = NominalBoundaryCondition.GetPointFromEval(preSelect);
                        }

                        // This is assigned before the reset, so the direction origin keeps the
                        // start point after a completed pair. After only one click, the direction
                        // stays null.
                        selectedDirOrigin = dirPointStart;
                        if (dirPointStart.HasValue && dirPointEnd.HasValue)
                        {
                            dirFromEval = (dirPointEnd.Value - dirPointStart.Value).Direction;
                            dirPointStart = null;
                            dirPointEnd = null;
                        }
                    }
                    else
                    {
                        // A directional object with a usable point also serves as the origin
                        // reference when no origin has been chosen yet.
                        if (selectedOriginReference == null && selectedDirOrigin != null)
                        {
                            if (selectedDirOrigin.Value.IsSet)
                            {
                                selectedOriginReference = preSelect;
                            }
                        }
                        // A directional pick abandons any half-finished two-point direction.
                        dirPointStart = null;
                        dirPointEnd = null;
                    }
                }

                // Called even when the direction is still null, for example after only the first
                // of two points.
                UpdateCurrentVectorValue(dirFromEval);

                HandleSelectionChanged();
            }
            else
            {
                // An empty click drops only the direction origin; the current vector is kept.
                selectedDirOrigin = null;
                HandleSelectionChanged();
            }
        }

        /// <summary>
        /// Handle selection changed, add dimensions of remote force/moment BC if needed.
        /// </summary>
        internal override void HandleSelectionChanged()
        {
            // The dimensions are rebuilt from scratch on every selection change.
            ClearAllDimensions();
            IEvaluation eval = GetEvalOfSelection();
            if (eval != null || NominalHelper.IsAlive(editBc))
            {
                // When no condition is being edited, the first live condition of this tool's type
                // already on the selected evaluation supplies the origin and vector. Its reference
                // is copied only when non-null, so an existing reference is not cleared.
                if (!NominalHelper.IsAlive(editBc))
                {
                    IPart part = CurrentPartHelper.GetRootPart(Window);
                    var bcInfo = NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(eval, SolutionManager.CurrentSolution, part).FirstOrDefault(b => NominalHelper.IsAlive(b) && b.Type == BcType);
                    if (bcInfo != null)
                    {
                        var remoteSupport = bcInfo as IRemoteForceCondition;
                        selectedOrigin = remoteSupport.Origin;
                        if (remoteSupport.OriginReference != null)
                        {
                            selectedOriginReference = remoteSupport.OriginReference;
                        }
                        CurrentVectorValue = bcInfo.VectorValue;
                    }
                }
            }

            // A new scheme is built and subscribed each time. Vector components are shown when
            // expanded, or once on request, because the request flag is reset right after use.
            var scheme = new SpecialResultsRemoteForceDimensioningScheme(base.Window.RootUIObject, lastSelectionPoint, SelectedOrigin, CurrentVectorValue, currentMagnitude, lastNoneZeroVector);
            dimScheme = scheme;
            scheme.ValueChanged += remoteForceDimScheme_ValueChangedVector;
            scheme.Update(eval, editBc, 0, showVectorCompByDefault || multiFliedDimExpanded);
            showVectorCompByDefault = false;

            // The scheme's vector fills in when no vector has been chosen, so later steps always
            // have one.
            if (CurrentVectorValue == null)
            {
                CurrentVectorValue = scheme.Vector;
            }

            // The handle follows the scheme's resolved origin and direction, not the raw fields.
            ClearHandle();
            SetupHandle(scheme.Origin, scheme.Vector.Direction);
        }

        /// <summary>
        /// Update dimensions of remote force/moment BC.
        /// </summary>
        private void UpdateRemoteForceDims()
        {
            // Unlike HandleSelectionChanged, this needs a selected origin, passes no evaluation to
            // the scheme, and does nothing while a condition of another kind is being edited.
            ClearAllDimensions();
            if (SelectedOrigin == null)
            {
                return;
            }

            if (NominalHelper.IsAlive(editBc) && !(editBc is IRemoteForceCondition))
            {
                return;
            }

            var scheme = new SpecialResultsRemoteForceDimensioningScheme(base.Window.RootUIObject, lastSelectionPoint, SelectedOrigin, CurrentVectorValue, currentMagnitude, lastNoneZeroVector);
            dimScheme = scheme;
            scheme.ValueChanged += remoteForceDimScheme_ValueChangedVector;

            scheme.Update(null, editBc, 0, showVectorCompByDefault || multiFliedDimExpanded);
            showVectorCompByDefault = false;
            if (CurrentVectorValue == null)
            {
                CurrentVectorValue = scheme.Vector;
            }

            ClearHandle();
            SetupHandle(scheme.Origin, scheme.Vector.Direction);
        }

        /// <summary>
        /// Initialize specific tool guide dialog for remote force/moment BC.
        /// </summary>
        /// <param name="dialog">The tool guide dialog</param>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The guide buttons appear in this order: origin, direction, faces, complete.
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectOrigin"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectDirection"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectFaces"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideComplete"));
        }

        /// <summary>
        /// Gets a value indicating whether the remteforce/moment condition is available for a complete action.
        /// </summary>
        public override bool CanComplete
        {
            get
            {
                // Completion needs an active tool, an origin reference and at least one target in
                // the current selection.
                if (!IsActive)
                {
                    return false;
                }

                var currentSelection = GetCurrentSelection();

                return selectedOriginReference != null && currentSelection.Any();
            }
        }

        /// <summary>
        /// Execute the command for remote force/moment BC.
        /// </summary>
        /// <returns>Result condition</returns>
        protected override ICollection<INominalBoundaryCondition> ExecuteBcCommand()
        {
            if (!CanComplete)
            {
                return null;
            }

            var selections = GetCurrentSelection();
            if (dimScheme is SpecialResultsRemoteForceDimensioningScheme scheme)
            {
                // Position and vector come from the scheme, so typed dimension values are used.
                Vector vector = scheme.Vector;
                Point3D position = scheme.Origin;
                var selectionOriginPosition = NominalBoundaryCondition.GetPointFromEval(selectedOriginReference);
                // Set when the reference has a point and the origin was moved off it. For example,
                // reference point (0,0,0) with scheme origin (0,0,10) gives true, while equal
                // points give false.
                bool isPositionOn = selectionOriginPosition.IsSet && selectionOriginPosition != position;

                var cmd = new SpecialResultsBCRemoteForceCommand(Window, CurrentSolutionEval, EditBcs, selections, selectedOriginReference, position, vector, isPositionOn);
                if (Session.Current.ExecuteCommand(cmd))
                {
                    PostCommandExecute(cmd.ResultBCs);
                    // After success, the mode returns to Origin for the next condition. A failed
                    // command or a missing scheme yields null.
                    ToolSelectionMode = SelectionMode.Origin;
                    return cmd.ResultBCs;
                }
            }

            return null;
        }

        /// <summary>
        /// Run some code after command executed.
        /// </summary>
        /// <param name="resultBcs">Result conditions</param>
        protected override void PostCommandExecute(ICollection<INominalBoundaryCondition> resultBcs)
        {
            // In exit-when-done mode, the last created condition becomes the edited one and the
            // tool switches to edit-only. Its dimensions are refreshed if the tool is still
            // enabled; otherwise the results are selected. In other modes, the selection is
            // cleared for the next condition.
            using (new SetFlag(isPostCommandExecute))
            {
                using (new SetFlag(SetSelectionCommand.SuspendValidation))
                {
                    if (exitWhenDone)
                    {
                        editBc = resultBcs.LastOrDefault();
                        editOnly = true;
                        if (IsEnabled)
                        {
                            UpdateRemoteForceDims();
                        }
                        else
                        {
                            SetSelection(resultBcs);
                        }
                    }
                    else
                    {
                        Window.RootContext.ClearSelection();
                    }
                }
            }
        }

        /// <summary>
        /// Updates the options based on current selection interface state.
        /// </summary>
        /// <param name="sender"> is a UICommand </param>
        /// <param name="e"> Event Args</param>
        protected override void BcToolGuideSelectDirection_Update(object sender, EventArgs e)
        {
            // While active, the direction button is always enabled. It is checked whenever the
            // effective mode is Direction, including when the window's alternate flag forces it.
            if (!IsActive)
            {
                return;
            }

            (sender as UICommand).Enabled = true;
            (sender as UICommand).Checked = ToolSelectionMode == SelectionMode.Direction;
        }
    }
}
