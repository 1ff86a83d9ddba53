/*
 * Lets the user drop previews of a sheet metal form onto faces and then commit them all as one
 * command. Placement is either free or grid placement on planar folded sheet faces or, while
 * selecting faces, placement onto faces the form helper accepts. Mouse moves and preselection
 * changes move a drag preview. Clicks and entered dimensions add fixed previews to PreviewObjects,
 * and the Complete command, a double click or a repeated dimension entry call CreateForms. Two
 * nested options groups feed the command: ParametersOptionsPanelGroup turns the shape's parameter
 * flags into text or combo inputs, and PlacementOptionsPanelGroup holds an optional rotation
 * applied about each frame's Z axis; both exist only between InitializeToolOptions with enable
 * true and with enable false, and undo snapshots copy the preview list while restoring puts clones
 * back into the window.
 */
#region Using directives

using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#endregion



namespace OblaLio.UserInterface
{
    #region SmtCreateFormHandler

    /// <summary>
    /// An <see cref="IInteractionHandler"/> that allows the user to place sheet metal curves in space
    /// or on a Sheet face.
    /// </summary>
    internal partial class SmtCreateFormHandler : BaseFacePlacementToolHandler, IUndoableState<SmtFormUndoState>, IMouseWheelHandler
    {
        #region Fields

        /// <summary>
        /// Parameter inputs; created only when the shape declares at least one parameter flag and
        /// options are enabled, and set back to null when they are disabled, so it may be null at
        /// other times.
        /// </summary>
        private ParametersOptionsPanelGroup paramOptionsGroup;
        /// <summary>
        /// Rotation input group; not created while selecting faces, and null whenever the tool
        /// options are disabled.
        /// </summary>
        private PlacementOptionsPanelGroup placementOptionsGroup;
        /// <summary>
        /// Switches the tool between picking whole faces for user-defined forms and free or grid
        /// placement; it changes the drag object type, hints, snapping, tool guide buttons and
        /// click handling.
        /// </summary>
        private readonly bool selectingFace;
        /// <summary>
        /// Form being placed; its FullParameters, CanRotate, UserDefined and Group decide which
        /// inputs exist and which command CreateForms builds.
        /// </summary>
        private readonly SmtFormShapeBase shape;
        /// <summary>
        /// Last point passed to OnSetDimension, kept so the same point entered twice in a row can
        /// be spotted.
        /// </summary>
        private OblaLio.Geometry.Point3D previousPoint = OblaLio.Geometry.Point3D.Origin;
        /// <summary>
        /// Mouse wheel step for the rotation input: π/12, i.e. 15 degrees per notch.
        /// </summary>
        const double increment = System.Math.PI / 12;

        #endregion

        /// <summary>
        /// Stores the shape only; the options groups are built later by InitializeToolOptions.
        /// </summary>
        public SmtCreateFormHandler(IInteractionWindow window, SmtFormShapeBase shape)
            : base(window)
        {
            this.shape = shape;
        }

        #region IUndoableState<SmtFormUndoState> Members

        /// <summary>
        /// Undo snapshot: a read-only array copy of the current form previews, so later changes to
        /// PreviewObjects don't alter it.
        /// </summary>
        public SmtFormUndoState GetState()
        {
            return new SmtFormUndoState
            {
                FormPreviewObjects = this.GetFormPreviewObjects<SmtFormPreviewUIObject>()
            };
        }

        public virtual void RestoreState(SmtFormUndoState state)
        {
            // Existing previews are dropped first so the restored set replaces the current one
            // rather than adding to it.
            ClearPreviewUIObjects();
            foreach (SmtFormPreviewUIObject previewObject in state.FormPreviewObjects)
            {
                // A clone goes into the window, so the objects held by the stored state are never
                // the ones placed in the window.
                SmtFormPreviewUIObject clonedPreviewObject = previewObject.Clone();
                Window.RootUIObject.Add(clonedPreviewObject);
                PreviewObjects.Add(clonedPreviewObject);
            }
        }

        /// <summary>
        /// Fills an existing state object instead of creating one; same snapshot rule as the
        /// parameterless GetState.
        /// </summary>
        protected void GetState(SmtFormUndoState state)
        {
            state.FormPreviewObjects = this.GetFormPreviewObjects<SmtFormPreviewUIObject>();
        }

        #endregion

        #region BaseToolHandler members

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                // A shape without parameter flags gets no parameter panel, and GetSafeParameters
                // then yields the empty list.
                if (shape.FullParameters != OblaLio.SheetMetal.SheetMetalFormParameterType.None)
                {
                    paramOptionsGroup = new ParametersOptionsPanelGroup(optionsPanel, this, shape);
                    // Any edited value triggers a dynamic preview refresh through
                    // optionsGroup_ValueChanged.
                    paramOptionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                }

                // Rotation is not offered while picking whole faces, so the placement group is
                // skipped then.
                if (!selectingFace)
                {
                    placementOptionsGroup = new PlacementOptionsPanelGroup(optionsPanel, this, shape.CanRotate);
                    placementOptionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                }
            }
            else
            {
                if (paramOptionsGroup != null)
                {
                    // Removing a newly created delegate works because C# delegates compare equal
                    // by target and method.
                    paramOptionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                    // Nulling the field makes GetSafeParameters, and so Parameters, fall back to
                    // the empty list.
                    paramOptionsGroup = null;
                }

                if (placementOptionsGroup != null)
                {
                    placementOptionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
                    // With the group gone, Rotation reads 0 and GetRotation returns the identity
                    // transform.
                    placementOptionsGroup = null;
                }
            }
        }

        private void optionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            // Asks the window to refresh the dynamic preview scenes after a parameter or rotation
            // edit.
            Window.UpdateScenes(UpdateSceneType.DynamicPreview, false, true);
        }

        public SmtFormShapeBase Shape
        {
            get
            {
                return shape;
            }
        }

        /// <summary>
        /// Current parameter values from the panel, or the empty list when no panel exists.
        /// </summary>
        public OblaLio.SheetMetal.SheetMetalObjectParameterList<OblaLio.SheetMetal.SheetMetalFormParameterType> Parameters
        {
            get
            {
                return GetSafeParameters();
            }
        }

        /// <summary>
        /// Current rotation value, or 0 when the group or its rotation input is absent.
        /// </summary>
        public double Rotation
        {
            get
            {
                return GetSafeRotationValue();
            }
        }

        #endregion

        #region BaseFacePlacementToolHandler Members

        protected SmtFormPreviewUIObject DragObject
        {
            get
            {
                // Base drag object seen as a form preview; the as-cast yields null if the base
                // holds some other type.
                return base.DragObject as SmtFormPreviewUIObject;
            }
        }

        protected override string GridPlacementUICommandName
        {
            get
            {
                return "ToolGuideSmtCreateFormGridPlacement";
            }
        }

        protected override string FreePlacementUICommandName
        {
            get
            {
                return "ToolGuideSmtCreateFormFreePlacement";
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Face selection shows its own select-face button in place of the base placement
            // buttons; the complete and move-base-point buttons are added in both modes.
            if (selectingFace)
            {
                dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("ToolGuideSmtCreateFormSelectFace"));
            }
            else
            {
                base.InitializeToolGuideDialog(dialog);
            }

            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("ToolGuideSmtCreateFormComplete"));
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("UIDimensionMoveBasePoint"));
        }

        protected override void SetCommandHandlers(bool add)
        {
            if (selectingFace)
            {
                // Handler wiring mirrors InitializeToolGuideDialog: the select-face command while
                // selecting, the base placement commands otherwise; add false removes them.
                UICommands.UICommandHelper.SetCommandHandlers("ToolGuideSmtCreateFormSelectFace", new UICommands.UICommandEventHandler(this.ToolGuideSmtCreateFormSelectFace_Execute), new System.EventHandler(this.ToolGuideSmtCreateFormSelectFace_Update), add);
            }
            else
            {
                base.SetCommandHandlers(add);
            }

            UICommands.UICommandHelper.SetCommandHandlers("ToolGuideSmtCreateFormComplete", new UICommands.UICommandEventHandler(this.ToolGuideSmtCreateFormComplete_Execute), new System.EventHandler(this.ToolGuideSmtCreateFormComplete_Update), add);
        }

        private void ToolGuideSmtCreateFormSelectFace_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
        }

        private void ToolGuideSmtCreateFormSelectFace_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            (sender as UICommands.UICommand).Checked = selectingFace;
        }

        private void ToolGuideSmtCreateFormComplete_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            // Command handlers do nothing while this tool is not active.
            if (!IsActive)
            {
                return;
            }

            // Commits every placed preview; false means no clearing happens before the undo
            // snapshot, and the staged callback clears the previews afterwards.
            CreateForms(false);
        }

        /// <summary>
        /// Complete is enabled only while at least one preview has been placed.
        /// </summary>
        private void ToolGuideSmtCreateFormComplete_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            (sender as UICommands.UICommand).Enabled = PreviewObjects.Any();
        }

        public override string Hint
        {
            get
            {
                // Priority: placed previews first, then face selection, then the placement mode;
                // e.g. with one preview placed in grid mode the hint asks to complete, not to
                // place.
                if (PreviewObjects.Any())
                {
                    return OblaLio.Properties.HintResources.CreateFormComplete;
                }
                else if (selectingFace)
                {
                    return OblaLio.Properties.HintResources.CreateFormSelectAFace;
                }

                switch (Mode)
                {
                    case ToolMode.FreePlacement:
                        return OblaLio.Properties.HintResources.CreateFormPlaceFree;
                    case ToolMode.GridPlacement:
                        return OblaLio.Properties.HintResources.CreateFormPlaceGrid;
                    default:
                        return string.Empty;
                }
            }
        }

        protected override OblaLio.SnapSettings OverrideSnapSettings
        {
            get
            {
                // Snapping is off while picking faces, since clicks there use the preselection
                // point directly.
                if (selectingFace)
                {
                    return DisabledSnapSettings;
                }

                return base.OverrideSnapSettings;
            }
        }

        protected override void Window_PreselectionChanged(object sender, System.EventArgs e)
        {
            // The drag preview is moved before the base reacts, so it follows the new
            // preselection.
            UpdateDragPreview();

            base.Window_PreselectionChanged(sender, e);
        }

        public override void UpdateToolMode()
        {
            // Mode is left unchanged while picking faces; the selectingFace checks elsewhere
            // bypass the Mode branches.
            if (selectingFace)
            {
                return;
            }

            base.UpdateToolMode();
        }

        public override void StartClick(ILine cursorRay)
        {
            if (selectingFace)
            {
                // In face selection a click adds a user-defined preview on the preselected face,
                // or clears all previews if no face is under the cursor.
                PlaceFormCurvesUserDefined(CurrentContext.PreselectionPoint);
                return;
            }

            switch (Mode)
            {
                case ToolMode.FreePlacement:
                    PlaceFormCurves(CurrentContext.PreselectionPoint);
                    break;
                case ToolMode.GridPlacement:
                    // Grid placement resolves the face from the first grid vertex and the section
                    // plane rather than from the cursor preselection.
                    SelectionPoint point = GetSelectedFace(Window,
                        Vertices[0],
                        SectionPlane);
                    PlaceFormCurves(point);
                    break;
            }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return base.Render(render, pixelSize, highLight);
        }

        public override bool DoubleClick(MouseEventArgs e)
        {
            // A double click commits only when exactly one preview exists; with none or several it
            // does nothing, but the event is still reported as handled.
            if (PreviewObjects.Count == 1)
            {
                CreateForms(true);
            }

            return true;
        }

        public override void OnSetDimension(bool entered, OblaLio.Geometry.Point3D currentTargetPoint, OblaLio.Geometry.Point3D newDragPoint)
        {
            // Compared before previousPoint is overwritten: entering the same point twice in a row
            // is treated as a request to commit.
            bool samePoint = newDragPoint == previousPoint;
            previousPoint = newDragPoint;

            if (entered)
            {
                // An entered dimension places a preview at the resulting point, then drops focus
                // and unlocks the creation dimensions for the next placement.
                SelectionPoint point = GetSelectedFace(Window,
                    newDragPoint,
                    SectionPlane);
                PlaceFormCurves(point);

                Window.RootUIObject.ClearFocus();
                foreach (SketchDimension creationDimension in CreationDimensions)
                {
                    creationDimension.IsLocked = false;
                }
            }

            // The cursor is moved to the new point whether or not the value was entered.
            base.WarpCursor(newDragPoint);

            if (!entered && MouseOperation != MouseOperation.None)
            {
                // While a mouse operation is in progress, a value not yet entered is fed in as a
                // mouse move along the screen Z direction so the drag follows it.
                MouseMoved(new Line(newDragPoint, CurrentContext.ActiveGraphics.ScreenDirZ));
            }

            // Example: entering a dimension gives point P and places a preview; entering again
            // with P unchanged makes samePoint true, and the previews are committed as by a double
            // click.
            if (entered && samePoint)
            {
                CreateForms(true);
            }
        }

        protected override AbstractCurvePreviewUIObject CreateDragObject()
        {
            // User-defined drag preview for face selection, standard preview bound to this handler
            // otherwise; neither has a face or frame yet.
            if (selectingFace)
            {
                return new SmtUserDefinedFormPreviewUIObject(Window.RootUIObject, null, false);
            }
            return new SmtStandardFormPreviewUIObject(Window.RootUIObject, this, null, null, false);
        }

        public override bool ProcessEscape()
        {
            // Escape first lets the base handle it when the origin changed and a dimension has
            // focus; otherwise it discards placed previews; false is returned only when neither
            // applied.
            if (LastOriginChanged && Window.RootUIObject.FocusedObject != null && base.ProcessEscape())
            {
                return true;
            }
            else if (PreviewObjects.Any())
            {
                ClearPreviewUIObjects();
                return true;
            }

            return false;
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Base handling runs before the drag preview is repositioned.
            base.OnMouseMove(eventArgs, cursorRay);

            UpdateDragPreview();
        }
        #endregion

        #region Private members

        /// <summary>
        /// Updates the <see cref="BaseFacePlacementToolHandler.DragObject"/>'s position based on the
        /// current preselection.
        /// </summary>
        private void UpdateDragPreview()
        {
            // While picking faces the preview follows faces only; over anything else it keeps its
            // last position.
            if (selectingFace)
            {
                var nomFace = CurrentContext.Preselection as INominalFace;
                if (nomFace != null)
                {
                    DragObject.UpdatePosition(nomFace, null);
                }

                return;
            }

            switch (Mode)
            {
                case ToolMode.FreePlacement:
                    INominalFace freePlacementNomFace;
                    // The frame comes with the face it lies on; a null frame or a disallowed face
                    // falls through to reset the preview with no face or frame.
                    IFrame frame = GetPreselectionFrame(CurrentContext.PreselectionPoint,
                        out freePlacementNomFace);
                    if (frame != null && AllowPlacement(freePlacementNomFace))
                    {
                        DragObject.UpdatePosition(freePlacementNomFace, frame);
                        return;
                    }
                    break;

                case ToolMode.GridPlacement:
                    // Needs at least one grid vertex and a section plane; otherwise the preview is
                    // reset.
                    if ((Vertices.Count > 0) && (SectionPlane != null))
                    {
                        SelectionPoint placedPoint = GetSelectedFace(Window,
                            Vertices[0],
                            SectionPlane);
                        if (!placedPoint.IsEmpty)
                        {
                            INominalFace gridPlacementNomFace;
                            IFrame placedPointFrame = GetPreselectionFrame(placedPoint,
                                out gridPlacementNomFace);
                            if (placedPointFrame != null && AllowPlacement(gridPlacementNomFace))
                            {
                                // Dimensions are set up again only when the preview moves to a
                                // different face, not on every mouse move.
                                if (DragObject.Face != gridPlacementNomFace)
                                {
                                    SetupDimension(gridPlacementNomFace);
                                }

                                DragObject.UpdatePosition(gridPlacementNomFace, placedPointFrame);

                                return;
                            }
                        }
                    }
                    break;
            }

            // Reached whenever no valid face and frame were found in the current mode.
            DragObject.UpdatePosition(null, null);
        }

        public override bool IsValid(IEvaluation selection, bool initializing)
        {
            // The selection is converted into the current context first, so the face casts and
            // checks work on that context's objects.
            selection = CurrentContext.ConvertToContext<IEvaluation>(selection);

            if (selectingFace)
            {
                var nomFace = selection as INominalFace;

                // Valid only if the helper accepts the face for user-defined form creation; its
                // extra outputs are discarded here.
                return nomFace != null &&
                    OblaLio.SheetMetal.SheetMetalFormHelper.IsValidFaceForFormCreation(
                        nomFace,
                        out INominalFace nomRoundFace,
                        out ICollection<INominalEdge> _,
                        out ICollection<INominalFace> _);
            }

            switch (Mode)
            {
                case ToolMode.FreePlacement:
                    var nomFace = selection as INominalFace;
                    // Free placement accepts planar sheet faces of folded sheet metal.
                    return nomFace != null && IsValidSheetFace(nomFace, out IPlane plane);

                case ToolMode.GridPlacement:
                    // Grid placement needs a section plane and a selection that yields a visited
                    // curve.
                    if (SectionPlane == null)
                    {
                        return false;
                    }

                    return GetVisitedCurveFromEval(selection, out _) != null;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Replaces all previews with fixed user-defined previews, one per given face; duplicate
        /// faces are not filtered, so each yields its own preview.
        /// </summary>
        public void HandleInitialSelection(ICollection<INominalFace> nomFaces)
        {
            ClearPreviewUIObjects();
            foreach (var nomFace in nomFaces)
            {
                PreviewObjects.Add(new SmtUserDefinedFormPreviewUIObject(Window.RootUIObject, nomFace, true));
            }
        }

        private ICollection<T> GetFormPreviewObjects<T>() where T : SmtFormPreviewUIObject
        {
            // Filters by type and copies to an array before wrapping, so the result does not
            // follow later PreviewObjects changes.
            return OblaLio.Collections.ListHelper.AsReadOnly<T>(PreviewObjects.OfType<T>().ToArray());
        }

        /// <summary>
        /// Checks run in order: folded sheet metal, sheet face, planar surface; plane is null
        /// whenever false is returned.
        /// </summary>
        private static bool IsValidSheetFace(INominalFace nomFace, out IPlane plane)
        {
            plane = null;

            if (!OblaLio.SheetMetal.SheetMetalHelper.IsFoldedSheetMetal(nomFace))
            {
                return false;
            }

            if (!OblaLio.SheetMetal.SheetMetalHelper.IsSheetFace(nomFace))
            {
                return false;
            }

            plane = nomFace.ModelerFace.GetSurface<IPlane>();
            if (plane == null)
            {
                return false;
            }

            return true;
        }

        private bool AllowPlacement(INominalFace nomFace)
        {
            // Forms in a form group may go on any face; other forms are refused on inner
            // double-wall faces.
            if (this.shape.Group != null && this.shape.Group.FormType == OblaLio.SheetMetal.SheetMetalFormType.FormGroup)
            {
                return true;
            }

            return !OblaLio.SheetMetal.SheetMetalHelper.IsInnerDoubleWallFace(nomFace);
        }

        private void PlaceFormCurvesUserDefined(SelectionPoint selectionPoint)
        {
            // No face under the point clears both the placed previews and the drag preview.
            INominalFace nomFace = selectionPoint.Target as INominalFace;
            if (nomFace == null)
            {
                ClearPreviewUIObjects();
                DragObject.Clear();
                return;
            }

            // The add is skipped when the drag preview already sits where a placed preview is, so
            // clicking twice in one spot doesn't stack duplicates.
            foreach (SmtFormPreviewUIObject existingObject in GetFormPreviewObjects<SmtFormPreviewUIObject>())
            {
                if (DragObject.SamePosition(existingObject))
                {
                    return;
                }
            }

            PreviewObjects.Add(new SmtUserDefinedFormPreviewUIObject(Window.RootUIObject, nomFace, true));
        }

        private void PlaceFormCurves(SelectionPoint selectionPoint)
        {
            // Each failure (empty point, no frame, disallowed face) clears every placed preview
            // rather than just ignoring the click.
            if (selectionPoint.IsEmpty)
            {
                ClearPreviewUIObjects();
                return;
            }

            INominalFace nomFace;
            IFrame frame = GetPreselectionFrame(selectionPoint, out nomFace);
            if (frame == null)
            {
                ClearPreviewUIObjects();
                return;
            }

            if (!AllowPlacement(nomFace))
            {
                ClearPreviewUIObjects();
                return;
            }

            // The duplicate check uses the drag preview's position, which UpdateDragPreview keeps
            // in step with the cursor.
            foreach (SmtFormPreviewUIObject existingObject in GetFormPreviewObjects<SmtFormPreviewUIObject>())
            {
                if (DragObject.SamePosition(existingObject))
                {
                    return;
                }
            }

            // The new fixed preview takes the face and frame from the selection point; the stored
            // frame is unrotated, and CreateForms applies the current rotation when committing.
            PreviewObjects.Add(new SmtStandardFormPreviewUIObject(Window.RootUIObject, this, nomFace, frame, true));
        }

        private void CreateForms(bool isDoubleClick)
        {
            OblaLio.Commands.ICommand command;

            // User-defined shapes send the faces of the placed previews together with the form
            // type of the shape's group.
            if (shape.UserDefined)
            {
                var faces = GetFormPreviewObjects<SmtUserDefinedFormPreviewUIObject>().Select(placedForm => placedForm.Face).
                    ToList();
                command = new OblaLio.Commands.SheetMetal.CreateUserDefinedFormCommand(
                    Window,
                    faces,
                    shape.Group.FormType,
                    GetSafeParameters());
            }
            else
            {
                var location = new List<OblaLio.Commands.SheetMetal.CreateFormCommand.FormLocation>();
                var formObjects = GetFormPreviewObjects<SmtStandardFormPreviewUIObject>();

                foreach (var previewObject in formObjects)
                {
                    // Rotation is applied at commit time about the frame's Z axis through its
                    // origin; e.g. a rotation value of π/2 turns each frame a quarter turn in its
                    // own plane, and a zero angle keeps the original frame object.
                    var transform = GetRotation(previewObject.Frame);
                    var frame = transform.IsIdentity ?
                        previewObject.Frame :
                        previewObject.Frame.CreateTransformedCopy(transform);

                    location.Add(new OblaLio.Commands.SheetMetal.CreateFormCommand.FormLocation()
                    {
                        Face = previewObject.Face,
                        Frame = frame
                    });
                }

                // The shape builds the concrete command from the locations and parameters.
                command = shape.CreateCommand(Window, location, GetSafeParameters());
            }

            // Snapshot taken before any clearing, so undo can bring back the placed previews.
            SmtFormUndoState oldState = GetState();

            // On a double click the previews are cleared after the undo snapshot is taken, so
            // undoing returns to the preview that was just committed.
            if (isDoubleClick)
            {
                ClearPreviewUIObjects();
            }
            // The command runs in stages; the callback clears the previews and the drag preview,
            // then records a UI undo step from the pre-command snapshot to the emptied state.
            Session.Current.ExecuteCommandInStages(command,
                delegate
                {
                    ClearPreviewUIObjects();
                    DragObject.Clear();
                    UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
                    return true;
                });
        }

        private OblaLio.SheetMetal.SheetMetalObjectParameterList<OblaLio.SheetMetal.SheetMetalFormParameterType> GetSafeParameters()
        {
            // Returns the empty list rather than null, so callers can pass the result straight to
            // commands.
            if (paramOptionsGroup == null)
            {
                return OblaLio.SheetMetal.SheetMetalObjectParameterList<OblaLio.SheetMetal.SheetMetalFormParameterType>.Empty;
            }

            return paramOptionsGroup.GetParameterValues();
        }

        private double GetSafeRotationValue()
        {
            // Both checks are needed: the group is null while options are off or faces are being
            // selected, and RotationInput is null when the shape cannot rotate.
            if (placementOptionsGroup == null || placementOptionsGroup.RotationInput == null)
            {
                return 0;
            }

            return placementOptionsGroup.RotationInput.Value;
        }

        private OblaLio.Geometry.Matrix GetRotation(IFrame frame)
        {
            double angle = GetSafeRotationValue();
            // Angles that Accuracy.AngleIsZero treats as zero return Identity, so CreateForms
            // keeps the frame as is.
            if (OblaLio.Geometry.Accuracy.AngleIsZero(angle))
            {
                return OblaLio.Geometry.Matrix.Identity;
            }

            return OblaLio.Geometry.Matrix.CreateRotationAboutAxis(
                new OblaLio.Geometry.Line(frame.Origin, frame.DirZ),
                angle);
        }

        bool IMouseWheelHandler.OnMouseWheel(MouseEventArgs e)
        {
            // Wheel rotation is gated by an incubator option; when it is off, the wheel is
            // reported as not handled.
            if (!IncubatorOptions.MouseWheelSpinsForms)
            {
                return false;
            }

            if (Mode == ToolMode.GridPlacement)
            {
                // Wheel away (positive delta) decreases the angle and toward increases it by π/12;
                // e.g. from π/2, one notch away gives 5π/12, and the sum is passed to
                // AngleHelper.ClampMax with 2π as the bound.
                int dir = e.Delta > 0 ? -1 : 1;
                double value = AngleHelper.ClampMax(placementOptionsGroup.RotationInput.Value + (dir * increment), 2 * System.Math.PI);
                this.placementOptionsGroup.RotationInput.SetValue(value);
                // Refreshes the dynamic preview just as an edited option value does.
                Window.UpdateScenes(UpdateSceneType.DynamicPreview, false, true);
                return true;
            }

            return false;
        }

        #endregion

        #region ParametersOptionsPanelGroup

        private sealed partial class ParametersOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            #region Constants
            /// <summary>
            /// UI command name shared by the round checkbox and its execute and update handlers.
            /// </summary>
            const string smtFormCreateRoundsCommandName = "SmtFormCreateRounds";
            #endregion
            #region Fields

            /// <summary>
            /// Owning tool handler, used for its window and to ignore command calls while it is
            /// inactive.
            /// </summary>
            private readonly AbstractInteractionHandler handler;
            private readonly ICollection<IImageOption> imageItems;
            /// <summary>
            /// One input per parameter type shown; GetParameterValues reads exactly these.
            /// </summary>
            private readonly Dictionary<OblaLio.SheetMetal.SheetMetalFormParameterType, ISmtFormInput> inputs;
            /// <summary>
            /// Inner and outer radius inputs, enabled only while createRounds is true.
            /// </summary>
            private readonly List<ISmtFormInput> roundInputs;
            private readonly SmtFormShapeBase shape;
            /// <summary>
            /// Round checkbox state; it starts false, so radius inputs start disabled and report
            /// zero.
            /// </summary>
            private bool createRounds = false;
            private string _HeaderText;

            #endregion
            #region Constructor

            public ParametersOptionsPanelGroup(IDynamicToolOptionsPanel panel, SmtCreateFormHandler handler, SmtFormShapeBase shape)
                : base(panel, null, shape.OptionsPanelText)
            {
                // HeaderText is read inside the base constructor, before this body runs, so the
                // shape's panel text is handed to the base as well as kept here.
                this._HeaderText = shape.OptionsPanelText;
                this.handler = handler;
                this.shape = shape;
                this.inputs = new Dictionary<OblaLio.SheetMetal.SheetMetalFormParameterType, ISmtFormInput>();
                this.roundInputs = new List<ISmtFormInput>();
                this.imageItems = new List<IImageOption>();

                // The shape's dimension diagrams come first, so the parameter labels below can be
                // read against them.
                foreach (System.Drawing.Image diagram in shape.DimensionDiagrams)
                {
                    IImageOption imageItem = this.CreateImage(diagram);
                    this.imageItems.Add(imageItem);
                    // Each image goes into imageItems and also into SubItems, which makes it
                    // appear in the panel.
                    this.SubItems.Add(imageItem);
                }

                // Registered here and removed again in Dispose.
                UICommands.UICommandHelper.SetCommandHandlers(smtFormCreateRoundsCommandName, new UICommands.UICommandEventHandler(this.smtFormCreateRounds_Execute), new System.EventHandler(this.smtFormCreateRounds_Update), true);
                // GetBehavior returns null when no part in the active part tree carries sheet
                // metal behavior.
                PopulateParameters(GetBehavior(), handler, shape);
            }

            #endregion
            #region Public Functions

            protected override string HeaderText
            {
                get
                {
                    return this._HeaderText;
                }
            }

            private OblaLio.SheetMetal.ISheetMetalBehavior GetBehavior()
            {
               
                // The active design context's current part is tried first, then each part from its
                // WalkParts; the first behavior found wins.
                IPart partContext = this.handler.Window.GetActiveContext<IDesignContext>().CurrentPart;
                OblaLio.SheetMetal.ISheetMetalBehavior behavior = OblaLio.SheetMetal.SheetMetalBehavior.GetBehavior(partContext);
                if (behavior != null)
                {
                    return behavior;
                }

                foreach (IPart part in partContext.WalkParts)
                {
                    if ((behavior = OblaLio.SheetMetal.SheetMetalBehavior.GetBehavior(part)) != null)
                    {
                        return behavior;
                    }
                }

                return null;
                
            }
            #endregion
            #region Protected Functions

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Unregisters the handlers added in the constructor; the new delegates compare
                    // equal to the registered ones, so removal matches.
                    UICommands.UICommandHelper.SetCommandHandlers(smtFormCreateRoundsCommandName, new UICommands.UICommandEventHandler(this.smtFormCreateRounds_Execute), new System.EventHandler(this.smtFormCreateRounds_Update), false);
                }
                base.Dispose(disposing);
            }

            #endregion
            #region Private Functions
            private void EnableRoundInputs(bool enable)
            {
                foreach (var input in roundInputs)
                {
                    input.Enabled = enable;
                }
            }
            private void smtFormCreateRounds_Execute(object sender, UICommands.UICommandEventArgs e)
            {
                if (!handler.IsActive)
                    return;

                // Toggles rounds and enables or disables the radius inputs to match.
                this.createRounds = !this.createRounds;
                EnableRoundInputs(createRounds);
            }

            private void smtFormCreateRounds_Update(object sender, System.EventArgs e)
            {
                if (!handler.IsActive)
                    return;

                UICommands.UICommand command = sender as UICommands.UICommand;
                // Keeps the checkbox in step with createRounds.
                command.Checked = this.createRounds;

            }

            private void PopulateParameters(OblaLio.SheetMetal.ISheetMetalBehavior behavior,
                AbstractInteractionHandler interactionHandler,
                SmtFormShapeBase formShape)
            {
                
                // Radius types are held back so they can be placed under the round checkbox after
                // all other inputs.
                var roundParameters = new OblaLio.Collections.LazyList<OblaLio.SheetMetal.SheetMetalFormParameterType>();
                foreach (OblaLio.SheetMetal.SheetMetalFormParameterType parameterType
                    in System.Enum.GetValues(typeof(OblaLio.SheetMetal.SheetMetalFormParameterType)))
                {
                    // A type is included when it is neither None nor -1 and its bit is set in the
                    // shape's flags; e.g. with FullParameters = Width | InnerRadius, Width gets an
                    // input now and InnerRadius is deferred.
                    if (parameterType != OblaLio.SheetMetal.SheetMetalFormParameterType.None &&
                        (int)parameterType != -1 &&
                        (formShape.FullParameters & parameterType) != OblaLio.SheetMetal.SheetMetalFormParameterType.None)
                    {
                        if ((int)parameterType == ((int)OblaLio.SheetMetal.SheetMetalFormParameterType.InnerRadius) ||
                           (int)parameterType == (int)OblaLio.SheetMetal.SheetMetalFormParameterType.OuterRadius)
                        {
                            roundParameters.Add(parameterType);
                        }
                        else
                        {

                            // Non-radius inputs sit at indent 0.
                            this.inputs[parameterType] = AddInput(behavior, interactionHandler, formShape, parameterType, 0);
                        }
                    }
                }

                if (roundParameters.Count > 0)
                {
                    // The checkbox is created unchecked, matching createRounds being false.
                    var roundCreationCheckbox = this.CreateCheckBox(smtFormCreateRoundsCommandName, false);
                    this.SubItems.Add(roundCreationCheckbox);                 
                    foreach (var parameterType in roundParameters)
                    {
                        // Radius inputs are indented by 15 to sit under the checkbox; a null input
                        // is not stored.
                        var input =  AddInput(behavior, interactionHandler, formShape, parameterType, 15);
                        if (input != null)
                        {
                            this.inputs[parameterType] = input;
                            this.roundInputs.Add(input);
                        }
                    }

                }
                // Applies the initial round state, so the radius inputs stay disabled until the
                // checkbox is used.
                EnableRoundInputs(this.createRounds);
            }            

            public OblaLio.SheetMetal.SheetMetalObjectParameterList<OblaLio.SheetMetal.SheetMetalFormParameterType> GetParameterValues()
            {
                var returnValue = new OblaLio.SheetMetal.SheetMetalObjectParameterList<OblaLio.SheetMetal.SheetMetalFormParameterType>();

                foreach (var item in this.inputs)
                {
                    // Combo inputs, i.e. thread sizes, become string parameters.
                    if (item.Value is SmtFormComboInput smtFormComboInput) 
                    {
                        var parameter = new OblaLio.SheetMetal.SheetMetalObjectStringParameterValue(smtFormComboInput.Value);                                         
                        returnValue.SetValue(item.Key, parameter);
                    }
                    else if (item.Value is SmtFormTextInput smtFormTextInput) 
                    {
                        OblaLio.SheetMetal.ISheetMetalObjectNumericParameterValue parameter = null;
                        // The value type picks an angle or a length parameter; any other type
                        // leaves parameter null.
                        switch (smtFormTextInput.Type)
                        {
                            case OblaLio.OptionValueType.Angle:
                                parameter = new OblaLio.SheetMetal.SheetMetalObjectAngleParameterValue(smtFormTextInput.Value);
                                break;
                            case OblaLio.OptionValueType.Length:
                                parameter = new OblaLio.SheetMetal.SheetMetalObjectLengthParameterValue(smtFormTextInput.Value);
                                break;

                        }

                        // With rounds off, radius values are sent as zero length whatever the text
                        // box shows; e.g. an InnerRadius box showing 2 is sent as 0 until the
                        // checkbox is ticked.
                        if (!this.createRounds)
                        {
                            if (((int)item.Key == (int)OblaLio.SheetMetal.SheetMetalFormParameterType.InnerRadius ||
                               (int)item.Key == (int)OblaLio.SheetMetal.SheetMetalFormParameterType.OuterRadius))
                            {
                                parameter = new OblaLio.SheetMetal.SheetMetalObjectLengthParameterValue(0);
                            }
                        }
                        returnValue.SetValue(item.Key, parameter);
                    }
                }

                return returnValue;
            }

            private ISmtFormInput AddInput(OblaLio.SheetMetal.ISheetMetalBehavior behavior,
                AbstractInteractionHandler interactionHandler,
                SmtFormShapeBase formShape,
                OblaLio.SheetMetal.SheetMetalFormParameterType parameterType,
                int indent)
            {
                // Decides per parameter type whether a numeric (length or angle) input or a
                // thread-size combo input is built.
                bool showThreaderTable = false;
                List<string> list = null;
                OblaLio.OptionValueType? numericInputUnitType = null;
                switch (parameterType)
                {
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.H:
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.Width:
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.PunchDepth:
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.VerticalTabWidth:
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.KnockoutWidth:
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.ExtrusionDepth:
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.InnerRadius:
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.OuterRadius:
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.KnockoutHoleDiameter:
                        numericInputUnitType = OblaLio.OptionValueType.Length;
                        break;

                    case OblaLio.SheetMetal.SheetMetalFormParameterType.Alpha:
                        numericInputUnitType = OblaLio.OptionValueType.Angle;
                        break;

                    // Thread sizes get a combo listing the thread punch table keys.
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.CutoutThreadSize:
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.PunchThreadSize:
                        showThreaderTable = true;
                        list = new List<string>(SheetMetalFormThreadTable.Instance.ThreadPunchTable.Keys);
                        break;
                    case OblaLio.SheetMetal.SheetMetalFormParameterType.FLowDirection:
                        numericInputUnitType = OblaLio.OptionValueType.Length;
                        break;
                    // Unlisted types also get a length input.
                    default:
                        numericInputUnitType = OblaLio.OptionValueType.Length;
                        break;
                }

                ISmtFormInput retVal;
                if (showThreaderTable)
                {
                    // The combo is built with the list, and its first entry is then preselected.
                    retVal = SmtFormComboInput.Create(this, this.SubItems, () => formShape.GetParameterLabel(parameterType), list, interactionHandler, indent);
                    ((SmtFormComboInput)retVal).SetValue(list[0]);
                }
                else
                {
                    if (!numericInputUnitType.HasValue)
                    {
                        return null;
                    }
                    // The label comes from a delegate that asks the shape, so the text is produced
                    // on demand.
                    retVal = SmtFormTextInput.Create(behavior, this, this.SubItems, numericInputUnitType.Value, () => formShape.GetParameterLabel(parameterType), interactionHandler, formShape, parameterType, indent);
                    // A default is set when the shape provides one for this type and the sheet
                    // thickness; otherwise the box keeps its initial value.
                    if(formShape.TryGetDefaultParameterValue(parameterType, behavior.Thickness, out double value))
                    {
                        ((SmtFormTextInput)retVal).SetValue(value);
                    }
                }

                return retVal;
            }
            #endregion
        }

        #endregion

        #region SmtFormComboInput

        /// <summary>
        /// Wraps a string combo option so thread-size inputs can sit beside text inputs and be
        /// toggled through ISmtFormInput.
        /// </summary>
        private class SmtFormComboInput : ISmtFormInput
        {
            #region Fields

            private readonly IComboOption<string> combo;

            #endregion

            #region Public Functions 

            public string Value
            {
                get
                {
                    return this.combo.Value;
                }
            }

            public void SetValue(string value)
            {
                this.combo.SetValue(value);
            }

            #endregion
            #region Constructor

            private SmtFormComboInput(ParametersOptionsPanelGroup optionsPanelGroup,
                ICollection<IOption> parentSubItemsCollection,
                IHasIsActive hasIsActive,
                OptionTextDelegate labelTextDelegate,
                IList<string> values,
                int indent)
            {
                // The combo is added to the given sub-item collection at the given indent.
                this.combo = optionsPanelGroup.CreateComboInput(parentSubItemsCollection, labelTextDelegate, values, hasIsActive, 0, indent);

            }

            #endregion

            public bool Enabled { get => this.combo.Enabled; set => this.combo.Enabled = value; }

            #region Constructor

            /// <summary>
            /// Factory that forwards its arguments to the private constructor.
            /// </summary>
            public static SmtFormComboInput Create(ParametersOptionsPanelGroup optionPanelGroup,
                ICollection<IOption> parentSubItemsCollection,
                OptionTextDelegate labelTextDelegate,
                IList<string> values,
                IHasIsActive hasIsActive,
                int indent)
            {
                return new SmtFormComboInput(optionPanelGroup, parentSubItemsCollection, hasIsActive, labelTextDelegate, values, indent);
            }
            #endregion
        }

        #endregion

        #region PlacementOptionsPanelGroup

        private sealed partial class PlacementOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            #region Fields

            private readonly INumericInputOption rotationInput;

            #endregion

            #region Constructor

            /// <summary>
            /// A shape that cannot rotate gets no rotation input (RotationInput stays null).
            /// </summary>
            public PlacementOptionsPanelGroup(IDynamicToolOptionsPanel panel, SmtCreateFormHandler handler, bool canRotate)
                : base(panel)
            {
                if (canRotate)
                {
                    // The rotation input uses the angle value type and a label from resources.
                    this.rotationInput = this.CreateTextInput(this.SubItems, OptionValueType.Angle, () => OblaLio.Properties.Resources.SmtFormRotationAngleLabel, handler, 0);
                }
            }

            #endregion

            #region Properties

            public INumericInputOption RotationInput
            {
                get
                {
                    return this.rotationInput;
                }
            }

            /// <summary>
            /// Fixed header from resources, unlike the parameter group, whose header is the shape's
            /// text.
            /// </summary>
            protected override string HeaderText
            {
                get
                {
                    return OblaLio.Properties.Resources.SmtFormPlacementOptionsGroup;
                }
            }

            #endregion
        }

        #endregion

        #region SmtFormTextInput

        private partial class SmtFormTextInput : ISmtFormInput
        {
            #region Fields

            private readonly OblaLio.SheetMetal.ISheetMetalBehavior behavior;
            private readonly ParametersOptionsPanelGroup paramOptionsPanelGroup;
            private readonly OblaLio.SheetMetal.SheetMetalFormParameterType paramType;
            private readonly SmtFormShapeBase shape;
            private readonly INumericInputOption textBox;

            #endregion

            #region Constructor

            private SmtFormTextInput(OblaLio.SheetMetal.ISheetMetalBehavior behavior,
                ParametersOptionsPanelGroup optionsPanelGroup,
                ICollection<IOption> parentSubItemsCollection,
                OblaLio.OptionValueType valueType,
                IHasIsActive hasIsActive,
                OptionTextDelegate labelTextDelegate,
                SmtFormShapeBase shape,
                OblaLio.SheetMetal.SheetMetalFormParameterType paramType,
                int indent)
            {
                this.behavior = behavior;
                this.paramOptionsPanelGroup = optionsPanelGroup;
                this.shape = shape;
                this.paramType = paramType;
                // Type keeps the shape-side enum, which GetParameterValues uses to choose between
                // angle and length values.
                this.Type = valueType;
                // The options panel has its own value type enum (OblaLio.UserInterface.OptionValueType);
                // the shape's value type is carried over by name (Angle, Length).
                OptionValueType inputType = (OptionValueType)System.Enum.Parse(typeof(OptionValueType), valueType.ToString());
                // The text box is added to the given collection with the given indent.
                this.textBox = optionsPanelGroup.CreateTextInput(parentSubItemsCollection, inputType, labelTextDelegate, hasIsActive, 0, indent);
            }

            #endregion

            #region Public Functions 

            public double Value
            {
                get
                {
                    return this.textBox.Value;
                }
            }

            /// <summary>
            /// Sets the text box value directly; AddInput uses it to apply shape defaults.
            /// </summary>
            public void SetValue(double value)
            {
                this.textBox.Value = value;
            }

            #endregion

            #region Properties

            public OblaLio.OptionValueType Type
            {
                get;
                private set;
            }

            public bool Enabled { get => this.textBox.Enabled; set => this.textBox.Enabled = value; }
            #endregion

            #region static Functions

            public static SmtFormTextInput Create(OblaLio.SheetMetal.ISheetMetalBehavior behavior,
                ParametersOptionsPanelGroup optionPanelGroup,
                ICollection<IOption> parentSubItemsCollection,
                OblaLio.OptionValueType valueType,
                OptionTextDelegate labelTextDelegate,
                IHasIsActive hasIsActive,
                SmtFormShapeBase shape,
                OblaLio.SheetMetal.SheetMetalFormParameterType paramType,
                int indent)
            {
                return new SmtFormTextInput(behavior,
                    optionPanelGroup,
                    parentSubItemsCollection,
                    valueType,
                    hasIsActive,
                    labelTextDelegate,
                    shape,
                    paramType,
                    indent);
            }            
            #endregion
        }

        #endregion

        #region ISmtFormInput

        /// <summary>
        /// Common surface of the combo and text inputs, so radius inputs can be enabled or disabled
        /// without knowing which kind they are.
        /// </summary>
        private interface ISmtFormInput
        {
            bool Enabled { get; set; }
        }

        #endregion
    }

    #endregion
}
