/*
 * Places standard holes on faces. Clicks add HolePreviewUIObject entries to PreviewObjects: free
 * placement uses the preselected face point, and grid placement uses the first grid vertex, which
 * may fall off the face onto the section plane. Ctrl-click removes the selected preview instead.
 * Mouse moves keep the drag preview and its dimensions in step. CreateHoles groups all previews by
 * face into a sheet-metal or standard hole command, runs it in stages, and on completion clears
 * the previews and records a UI undo step. Undo state holds the mode and a snapshot of the
 * previews, which RestoreState re-adds as clones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class StandardHoleHandler : BaseFacePlacementToolHandler, IUndoableState<StandardHoleUndoState>
    {
        /// <summary>
        /// The last dimension drag point, kept so OnSetDimension can tell when the same point is
        /// entered twice in a row.
        /// </summary>
        private Point3D previousPoint;

        /// <summary>
        /// HolePreviewObjects is a fresh array, so later changes to PreviewObjects do not change
        /// this state's list. The preview objects themselves are shared, not copied.
        /// </summary>
        public StandardHoleUndoState GetState()
        {
            return new StandardHoleUndoState
            {
                Mode = Mode,
                HolePreviewObjects = HolePreviewObjects
            };
        }

        /// <summary>
        /// The stored previews are cloned rather than re-attached, so the same state object can be
        /// restored more than once without its objects being reparented or removed.
        /// </summary>
        public virtual void RestoreState(StandardHoleUndoState state)
        {
            ClearPreviewUIObjects();
            Mode = state.Mode;
            foreach (HolePreviewUIObject holePreviewUIObject in state.HolePreviewObjects)
            {
                HolePreviewUIObject clone = holePreviewUIObject.Clone();
                Window.RootUIObject.Add(clone);
                PreviewObjects.Add(clone);
            }
        }

        /// <summary>
        /// Fills an existing state object instead of creating a new one.
        /// </summary>
        protected void GetState(StandardHoleUndoState state)
        {
            state.Mode = Mode;
            state.HolePreviewObjects = HolePreviewObjects;
        }

        public StandardHoleHandler(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Mirrors the enabled flag to the hole ribbon. The tool mode is refreshed only when
        /// enabling, only when LegacyBehavior.IsLegacy(1.267) is true, and never while an undo or
        /// redo is rolling.
        /// </summary>
        public override bool IsEnabled
        {
            set
            {
                base.IsEnabled = value;
                HoleRibbonManager.Instance.IsEnabled = value;
                if (!LegacyBehavior.IsLegacy(1.267) || !value || UndoManagerBase.Instance.IsRolling)
                {
                    return;
                }
                UpdateToolMode();
            }
        }

        /// <summary>
        /// A Ctrl-click never places a hole. It removes the active tool's selected handle if that
        /// handle is a hole preview, and otherwise does nothing.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
            {
                HolePreviewUIObject holePreviewUIObject = ((IHandleSite)((IHostWindow)Window).ActiveTool).SelectedHandle as HolePreviewUIObject;
                if (holePreviewUIObject != null)
                {
                    holePreviewUIObject.Parent.Remove(holePreviewUIObject);
                    PreviewObjects.Remove(holePreviewUIObject);
                }
                return;
            }
            switch (Mode)
            {
                case ToolMode.FreePlacement:
                    PlaceHole(((IHasSelection)CurrentContext).PreselectionPoint, null, null);
                    break;
                case ToolMode.GridPlacement:
                    // Grid placement needs at least one vertex, and only Vertices[0] is used.
                    if (Vertices.Count <= 0)
                    {
                        break;
                    }
                    {
                        bool offFace;
                        SelectionPoint selectedFace = GetSelectedFace(Window, Vertices[0], SectionPlane, getNearest: true, out offFace);
                        // When the vertex lies off the face, the vertex and the section plane are
                        // passed on so the preview keeps the off-face location. On the face, both
                        // are null.
                        Point3D? planePoint = (offFace ? new Point3D?(Vertices[0]) : ((Point3D?)null));
                        PlaceHole(selectedFace, planePoint, offFace ? SectionPlane : null);
                        break;
                    }
            }
        }

        private bool AllowOffFaceLocation()
        {
            NominalHoleCreationInfo creationInfo = HoleRibbonManager.Instance.CreationInfo;
            return true;
        }

        /// <summary>
        /// Completes only when exactly one preview exists. It returns true either way, so the
        /// double-click is always treated as handled.
        /// </summary>
        public override bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            if (HolePreviewObjects.Count() == 1)
            {
                CreateHoles(isDoubleClick: true);
            }
            return true;
        }

        /// <summary>
        /// The base handler gets Escape first, but only after an origin change while a UI object
        /// has focus. Next, pending previews are discarded. Returning false when there is nothing
        /// to clear leaves Escape unhandled.
        /// </summary>
        public override bool ProcessEscape()
        {
            if (LastOriginChanged && Window.RootUIObject.FocusedObject != null && base.ProcessEscape())
            {
                return true;
            }
            if (HolePreviewObjects.Any())
            {
                ClearPreviewUIObjects();
                return true;
            }
            return false;
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseMove(eventArgs, cursorRay);
            UpdateDragPreview();
        }

        /// <summary>
        /// Passing a null face and the origin is how the drag preview is hidden. Ctrl hides it
        /// because a Ctrl-click deletes rather than places.
        /// </summary>
        private void UpdateDragPreview()
        {
            if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
            {
                DragObject.UpdatePosition(null, Point3D.Origin);
                return;
            }
            switch (Mode)
            {
                case ToolMode.FreePlacement:
                    {
                        INominalFace face;
                        Point3D? preselectionPoint = GetPreselectionPoint(((IHasSelection)CurrentContext).PreselectionPoint, out face);
                        if (preselectionPoint.HasValue)
                        {
                            DragObject.UpdatePosition(face, preselectionPoint.Value);
                        }
                        else
                        {
                            DragObject.UpdatePosition(null, Point3D.Origin);
                        }
                        break;
                    }
                case ToolMode.GridPlacement:
                    // Without a vertex or a section plane, the drag preview is left where it was
                    // rather than hidden.
                    if (Vertices.Count <= 0 || SectionPlane == null)
                    {
                        break;
                    }
                    {
                        bool offFace;
                        SelectionPoint selectedFace = GetSelectedFace(Window, Vertices[0], SectionPlane, getNearest: true, out offFace);
                        if (!AllowOffFaceLocation() && offFace)
                        {
                            DragObject.UpdatePosition(null, Point3D.Origin);
                            break;
                        }
                        if (selectedFace.IsEmpty)
                        {
                            DragObject.UpdatePosition(null, Point3D.Origin);
                            break;
                        }
                        INominalFace face;
                        Point3D? preselectionPoint = GetPreselectionPoint(selectedFace, out face);
                        if (!preselectionPoint.HasValue)
                        {
                            DragObject.UpdatePosition(null, Point3D.Origin);
                            break;
                        }
                        // Dimensions are rebuilt only when the nearest face changes, not on every
                        // move.
                        if (DragObject.Face != face)
                        {
                            SetupDimension(face);
                        }
                        // Off-face positions also carry the vertex and plane so the preview can be
                        // drawn away from the face.
                        if (offFace)
                        {
                            DragObject.UpdateOffFacePosition(face, preselectionPoint.Value, Vertices[0], SectionPlane);
                        }
                        else
                        {
                            DragObject.UpdatePosition(face, preselectionPoint.Value);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// samePoint is worked out before previousPoint is overwritten. An Enter places a hole at
        /// the new point, clears focus and unlocks the creation dimensions. A second Enter at the
        /// same point also finishes: entering P places a preview, and entering P again places one
        /// more and then runs CreateHoles as a double-click.
        /// </summary>
        public override void OnSetDimension(bool entered, Point3D currentTargetPoint, Point3D newDragPoint)
        {
            bool samePoint = newDragPoint == previousPoint;
            previousPoint = newDragPoint;
            if (entered)
            {
                bool offFace;
                SelectionPoint selectedFace = GetSelectedFace(Window, newDragPoint, SectionPlane, getNearest: true, out offFace);
                Point3D? planePoint = (offFace ? new Point3D?(newDragPoint) : ((Point3D?)null));
                PlaceHole(selectedFace, planePoint, offFace ? SectionPlane : null);
                Window.RootUIObject.ClearFocus();
                foreach (SketchDimension creationDimension in CreationDimensions)
                {
                    creationDimension.IsLocked = false;
                }
            }
            WarpCursor(newDragPoint);
            // Without Enter, the new point is fed back as a screen-direction line only while a
            // mouse operation is in progress.
            if (!entered && MouseOperation != MouseOperation.None)
            {
                MouseMoved(new Geometry.Line(newDragPoint, CurrentContext.ActiveGraphics.ScreenDirZ));
            }
            if (entered && samePoint)
            {
                CreateHoles(isDoubleClick: true);
            }
        }

        protected override AbstractCurvePreviewUIObject CreateDragObject()
        {
            return new HolePreviewUIObject(Window.RootUIObject, HoleRibbonManager.Instance.CreationInfo);
        }

        /// <summary>
        /// Returns null unless the target is a nominal face with a refined point. nomFace is set
        /// from the target even when null is returned.
        /// </summary>
        protected static Point3D? GetPreselectionPoint(SelectionPoint selectionPoint, out INominalFace nomFace)
        {
            nomFace = selectionPoint.Target as INominalFace;
            if (nomFace == null)
            {
                return null;
            }
            Point3D? refinedPoint = selectionPoint.RefinedPoint;
            if (!refinedPoint.HasValue)
            {
                return null;
            }
            return selectionPoint.RefinedPoint.Value;
        }

        /// <summary>
        /// A read-only snapshot, so callers can clear PreviewObjects while looping over it.
        /// </summary>
        private ICollection<HolePreviewUIObject> HolePreviewObjects => PreviewObjects.OfType<HolePreviewUIObject>().ToArray().AsReadOnly();

        /// <summary>
        /// Hides the base property to give the hole-typed drag object; it is null if the base drag
        /// object is another type.
        /// </summary>
        protected new HolePreviewUIObject DragObject => base.DragObject as HolePreviewUIObject;

        /// <summary>
        /// An empty selection, or one without a refined face point, discards all pending previews,
        /// so clicking off any face resets the placement. Otherwise exactly one preview is
        /// appended.
        /// </summary>
        private void PlaceHole(SelectionPoint selectionPoint, Point3D? planePoint, IPlane plane)
        {
            if (selectionPoint.IsEmpty)
            {
                ClearPreviewUIObjects();
                return;
            }
            INominalFace nomFace;
            Point3D? preselectionPoint = GetPreselectionPoint(selectionPoint, out nomFace);
            if (!preselectionPoint.HasValue)
            {
                ClearPreviewUIObjects();
                return;
            }
            PreviewObjects.Add(new HolePreviewUIObject(Window.RootUIObject, HoleRibbonManager.Instance.CreationInfo, nomFace, preselectionPoint.Value, planePoint, plane, addToUIObject: true));
        }

        /// <summary>
        /// Free placement accepts only faces that do not already belong to a hole. Grid placement
        /// accepts curve points and datum lines only when an axis point on the section plane can be
        /// found, and accepts any other sketch curve outright.
        /// </summary>
        public override bool IsValid(IEvaluation selection, bool initializing)
        {
            switch (Mode)
            {
                case ToolMode.FreePlacement:
                    if (selection is INominalFace && NominalHole.GetNominalHole((INominalFace)selection) == null)
                    {
                        return true;
                    }
                    break;
                case ToolMode.GridPlacement:
                    if (Mode == ToolMode.GridPlacement)
                    {
                        if (selection is ICurvePoint)
                        {
                            return TryGetAxisPoint(selection, SectionPlane, out var _, out var _);
                        }
                        else if (selection is IDatumLine)
                        {
                            return TryGetAxisPoint(selection, SectionPlane, out var _, out var _);
                        }
                    }
                    return selection is ISketchCurve;
            }
            return false;
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
        }

        protected override string FreePlacementUICommandName => "ToolGuideStandardHoleFreePlacement";

        protected override string GridPlacementUICommandName => "ToolGuideStandardHoleGridPlacement";

        /// <summary>
        /// Adds the complete button and the move-base-point button after the base buttons.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            base.InitializeToolGuideDialog(dialog);
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideStandardHoleComplete"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("UIDimensionMoveBasePoint"));
        }

        protected override void SetCommandHandlers(bool add)
        {
            base.SetCommandHandlers(add);
            // The same call registers or unregisters the complete command, depending on add.
            UICommandHelper.SetCommandHandlers("ToolGuideStandardHoleComplete", ToolGuideComplete_Execute, ToolGuideComplete_Update, add);
        }

        private void ToolGuideComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (IsActive)
            {
                CreateHoles(isDoubleClick: false);
            }
        }

        /// <summary>
        /// The preview list is read before any clearing. The command is built from it first, and
        /// previews are cleared afterwards.
        /// </summary>
        private void CreateHoles(bool isDoubleClick)
        {
            ICommand command = null;
            bool currentFoldedState = false;
            IDesignContext activeContext = Window.GetActiveContext<IDesignContext>();
            if (activeContext != null)
            {
                // currentFoldedState is true when the active part is an unfolded sheet-metal part,
                // and false when there is no active design context.
                currentFoldedState = SheetMetalHelper.IsUnfoldedSheetMetalPart(activeContext.CurrentPart);
            }
            if (currentFoldedState)
            {
                // The dictionary holds several points per face, so several previews on one face
                // become one entry with many positions.
                MultiValueDictionary<INominalFace, Point3D> holePositions = new MultiValueDictionary<INominalFace, Point3D>();
                foreach (HolePreviewUIObject holePreviewObject in HolePreviewObjects)
                {
                    holePositions.Add(holePreviewObject.Face, holePreviewObject.Point);
                }
                // The unfolded command is built only if its folded hole info can be worked out.
                // Otherwise command stays null and the previews are dropped below.
                if (UnfoldedSheetMetalCreateStandardHolesCommand.GetFoldedCreateHolesInfoInUnfold(Window, holePositions, out var _, out var _))
                {
                    command = new UnfoldedSheetMetalCreateStandardHolesCommand(Window, holePositions, null, HoleRibbonManager.Instance.CreationInfo);
                }
            }
            else
            {
                MultiValueDictionary<INominalFace, CreateStandardHolesCommand.HoleLocation> mvd = new MultiValueDictionary<INominalFace, CreateStandardHolesCommand.HoleLocation>();
                foreach (HolePreviewUIObject holePreviewObject in HolePreviewObjects)
                {
                    mvd.Add(holePreviewObject.Face, new CreateStandardHolesCommand.HoleLocation(holePreviewObject.Point, holePreviewObject.PlanePoint, holePreviewObject.OverrideDirection));
                }
                command = new CreateStandardHolesCommand(Window, mvd, null, HoleRibbonManager.Instance.CreationInfo);
            }
            // Captured before any clearing, so the undo step can bring back the previews as they
            // were.
            StandardHoleUndoState oldState = GetState();
            if (isDoubleClick)
            {
                // A double-click clears the previews at once, because the command already holds
                // their positions.
                ClearPreviewUIObjects();
            }
            if (command == null)
            {
                ClearPreviewUIObjects();
                return;
            }
            // Runs once the staged command finishes. It clears the previews and drag object, then
            // records an undo step from the captured state to the new, emptied state.
            Session.Current.ExecuteCommandInStages(command, () =>
            {
                ClearPreviewUIObjects();
                DragObject.Clear();
                this.AddUIStateUndoAction(oldState, GetState());
                return true;
            });
        }

        /// <summary>
        /// The complete command is enabled only while previews exist, and it is left unchanged
        /// while the tool is inactive.
        /// </summary>
        private void ToolGuideComplete_Update(object sender, EventArgs e)
        {
            if (IsActive)
            {
                ((UICommand)sender).Enabled = HolePreviewObjects.Any();
            }
        }
    }
}
