/*
 * Builds a box, cylinder or sphere workpiece around the selected bodies or faces, shows it as a
 * preview body, and commits it through CreateWorkpieceCommand. Enabling the handler subscribes to
 * selection, preselection and undo-position events and creates the dimensioning scheme; each of
 * those events calls UpdateWorkpiecePreview. That method discards the old preview and builds a
 * fresh workpiece from the selection, the cushion proportion and an orientation taken from the
 * secondary selection. UpdatePreviewBody then turns it into the solid that Render draws and that
 * the dimensions are attached to. Dragging a dimension edits only the cushion of the existing
 * workpiece. UpdateWorkpiecePreview reads createOptionsGroup and dimScheme without null checks, so
 * both must exist first: InitializeToolOptions creates one, and enabling creates the other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Diagnostics;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Inference;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using UICommand = OblaLio.UICommands.UICommand;
using Direction = OblaLio.Geometry.Direction;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The tool-guide interface supplies the buttons, hint, validity filter and tree clicks, and
    /// the custom-render interface draws the preview body; the base class routes clicks to
    /// StartClick.
    /// </summary>
    internal class WorkpieceCreationHandler : AbstractClickInteractionHandler, IToolGuide, ICustomRender
    {
        /// <summary>
        /// What a click or hover picks; PickingBodies and PickingOrientation upselect hovered faces
        /// to their bodies, while PickingFaces keeps faces.
        /// </summary>
        public enum ToolMode
        {
            PickingBodies,
            PickingFaces,
            PickingOrientation
        }

        /// <summary>
        /// The workpiece behind the current preview, or null when the selection gives none;
        /// Complete is enabled only while it is non-null, and this is the object handed to
        /// CreateWorkpieceCommand.
        /// </summary>
        private IWorkpiece workpiece;
        /// <summary>
        /// Owns both the display and its solid body; DisposeBodyDisplay releases the two together.
        /// </summary>
        private BodyDisplayTmp bodyDisplay;
        /// <summary>
        /// Created and disposed by InitializeToolOptions; its cushion input supplies the proportion
        /// used for every rebuilt workpiece.
        /// </summary>
        private WorkpieceCreationCreateOptionsPanelGroup createOptionsGroup;
        /// <summary>
        /// Exists only while the handler is enabled; it is recreated on each enable and disposed on
        /// disable.
        /// </summary>
        private WorkpieceCreationToolDimensioningScheme dimScheme;

        /// <summary>
        /// Static, so the setting carries over to later uses of the tool; when true, a dragged
        /// axial dimension sets both ends to the same value.
        /// </summary>
        private static bool showSymmetricDimensions = true;
        /// <summary>
        /// Keeps the cushion proportion between option-panel sessions: it is saved when the panel
        /// is torn down and restored when the panel is rebuilt.
        /// </summary>
        private static double persistentDefaultCushionProportion = 0.05;
        /// <summary>
        /// Static and left at the enum's default until a Make command sets it; the preview,
        /// validity filter and dimension edits all switch on it.
        /// </summary>
        private static WorkpieceType workpieceType;
        /// <summary>
        /// The stored mode; read it through Mode, which can override it while the window's
        /// alternate-selection flag is set.
        /// </summary>
        private ToolMode mode;

        #region IInteractionHandler members

        /// <summary>
        /// Nothing is set up here; the dimension scheme and option group are created later, by
        /// IsEnabled and InitializeToolOptions.
        /// </summary>
        public WorkpieceCreationHandler(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// Chooses the hint from the effective Mode, so an orientation pick shows its own hint even
        /// while the stored mode is bodies or faces.
        /// </summary>
        public string Hint()
        {
            switch (Mode)
            {
                case ToolMode.PickingBodies:
                    return Properties.HintResources.MfgWorkpieceCreationPickingBodies;
                case ToolMode.PickingFaces:
                    return Properties.HintResources.MfgWorkpieceCreationPickingFaces;
                case ToolMode.PickingOrientation:
                    return Properties.HintResources.MfgWorkpieceCreationPickingOrientation;
                default:
                    return string.Empty;
            }
        }

        private ToolMode Mode
        {
            // While the window's alternate-selection flag is set, the mode reads as
            // PickingOrientation whatever the stored mode is; StartClick clears that flag after an
            // orientation pick, and a stored PickingOrientation goes back to PickingBodies.
            get { return Window.NextSelectionAlt ? ToolMode.PickingOrientation : mode; }
            // The setter keeps the window flag in step with the stored mode: only
            // PickingOrientation sets it, and the other two modes clear it.
            set
            {
                mode = value;
                switch (value)
                {
                    case ToolMode.PickingBodies:
                        Window.NextSelectionAlt = false;
                        break;
                    case ToolMode.PickingFaces:
                        Window.NextSelectionAlt = false;
                        break;
                    case ToolMode.PickingOrientation:
                        Window.NextSelectionAlt = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the selection, drops the workpiece and preview body, and resets the dimensions;
        /// used after a whitespace click and after a successful Complete.
        /// </summary>
        private void ResetState()
        {
            CurrentContext.ClearSelection();
            workpiece = null;
            DisposeBodyDisplay();
            dimScheme.Reset();
        }

        /// <summary>
        /// Disposes the solid before its display and nulls the field, so repeated calls do nothing.
        /// </summary>
        private void DisposeBodyDisplay()
        {
            if (bodyDisplay != null)
            {
                bodyDisplay.SolidBody.Dispose();
                bodyDisplay.Dispose();
                bodyDisplay = null;
            }
        }

        /// <summary>
        /// The early return on an unchanged value keeps every event from being attached twice and
        /// keeps dimScheme from being disposed twice. Removal with a new delegate instance works
        /// because delegates compare by target and method.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;

                // Command handlers follow the same flag, so they are attached and detached
                // together with the events below.
                SetCommandHandlers(value);

                if (value)
                    Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(Window_PreselectionHitListChanged);
                else
                    Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(Window_PreselectionHitListChanged);

                if (value)
                    Window.SelectionChanged += new SelectionEventHandler(Window_SelectionChanged);
                else
                    Window.SelectionChanged -= new SelectionEventHandler(Window_SelectionChanged);

                if (value)
                    UndoManagerBase.Instance.PositionChanged += new EventHandler(Instance_PositionChanged);
                else
                    UndoManagerBase.Instance.PositionChanged -= new EventHandler(Instance_PositionChanged);

                // A new dimension scheme is made on each enable and hooked to its ValueChanged;
                // disable unhooks it, disposes it and nulls it.
                if (value)
                {
                    dimScheme = new WorkpieceCreationToolDimensioningScheme(Window.RootUIObject);
                    dimScheme.ValueChanged += dimScheme_ValueChanged;
                }
                else
                {
                    dimScheme.ValueChanged -= dimScheme_ValueChanged;
                    dimScheme.Dispose();
                    dimScheme = null;
                }

                // Unfortunately selection changes happen before options are initialized so we have to recheck selection here
                if (value && CurrentContext.Selection.Count > 0)
                    UpdateWorkpiecePreview();

                // Dropping the preview on disable leaves no preview body behind after the tool
                // closes.
                if (!value)
                    DisposeBodyDisplay();
            }
        }

        /// <summary>
        /// Any change to the selection rebuilds the whole preview from scratch.
        /// </summary>
        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            UpdateWorkpiecePreview();
        }

        /// <summary>
        /// Filters what hovering offers. In body and orientation picking, hovered faces are raised
        /// to their owning bodies; in face picking, faces pass through as they are.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            switch (Mode)
            {
                case ToolMode.PickingBodies:
                case ToolMode.PickingOrientation:
                    ToolHelper.UpselectFacesToBodies(e);
                    break;

                case ToolMode.PickingFaces:
                    // allow the faces
                    break;

                default:
                    Debug.Assert(false);
                    break;
            }
        }

        /// <summary>
        /// True as soon as any entry in the window's current hit list is non-empty; false for an
        /// empty list.
        /// </summary>
        private bool IsOverObject()
        {
            foreach (var item in Window.CurrentHitList)
            {
                if (!item.IsEmpty)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// An undo or redo can change the model under the preview, so the preview is rebuilt.
        /// </summary>
        private void Instance_PositionChanged(object sender, EventArgs e)
        {
            UpdateWorkpiecePreview();
        }

        /// <summary>
        /// Replaces the cushion rather than editing it. In symmetric mode the overload without an
        /// end changes both ends of the axis; otherwise only the given end changes.
        /// </summary>
        private static void UpdateBoxCushion(BoxWorkpiece boxWorkpiece, BoxWorkpieceCushion.Axis axis, BoxWorkpieceCushion.End end, bool symmetric, double newValue)
        {
            var oldCushion = boxWorkpiece.BoxCushion;
            if (symmetric)
                boxWorkpiece.BoxCushion = BoxWorkpieceCushion.CreateModified(oldCushion, axis, newValue);
            else
                boxWorkpiece.BoxCushion = BoxWorkpieceCushion.CreateModified(oldCushion, axis, end, newValue);
        }

        /// <summary>
        /// Symmetric mode sets both axial values and keeps the radius; with 2.0 the result is (2.0,
        /// 2.0, old radius). Otherwise one axial value is replaced, and the other value and the
        /// radius are carried over.
        /// </summary>
        private static void UpdateCylinderCushion(CylinderWorkpiece cylinderWorkpiece, BoxWorkpieceCushion.End end, bool symmetric, double newValue)
        {
            var oldCushion = cylinderWorkpiece.CylinderCushion;
            if (symmetric)
                cylinderWorkpiece.CylinderCushion = new CylinderWorkpieceCushion(newValue, newValue, oldCushion.Radius);
            else
            {
                switch (end)
                {
                    case BoxWorkpieceCushion.End.Positive:
                        cylinderWorkpiece.CylinderCushion = new CylinderWorkpieceCushion(newValue, oldCushion.Axis.High, oldCushion.Radius);
                        break;
                    case BoxWorkpieceCushion.End.Negative:
                        cylinderWorkpiece.CylinderCushion = new CylinderWorkpieceCushion(oldCushion.Axis.Low, newValue, oldCushion.Radius);
                        break;
                }
            }
        }

        /// <summary>
        /// The sender's type decides what is edited. An axis dimension changes an axial cushion; a
        /// radius dimension changes the cylinder radius or the whole sphere cushion. Only the body
        /// is then rebuilt, not the workpiece, so the edited cushion survives;
        /// UpdateWorkpiecePreview would recreate the workpiece from the default proportion and lose
        /// the edit.
        /// </summary>
        private void dimScheme_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            WorkpieceCreationToolDimensioningScheme.AxisDimension axis = sender as WorkpieceCreationToolDimensioningScheme.AxisDimension;
            if (axis != null)
            {
                switch (workpieceType)
                {
                    case WorkpieceType.Box:
                        UpdateBoxCushion(workpiece as BoxWorkpiece, axis.Axis, axis.End, showSymmetricDimensions, e.NewValue);
                        break;
                    case WorkpieceType.Cylinder:
                        UpdateCylinderCushion(workpiece as CylinderWorkpiece, axis.End, showSymmetricDimensions, e.NewValue);
                        break;
                }

                // Progress is sized by the number of selected bodies.
                using (var progressTask = new ProgressTrackerTask(Properties.Resources.ProcessingWorkpiecePreview, SelectedBodies.Count))
                    UpdatePreviewBody(workpiece, progressTask);
            }
            else if (sender is WorkpieceCreationToolDimensioningScheme.RadiusDimension)
            {
                switch (workpieceType)
                {
                    case WorkpieceType.Cylinder:
                        CylinderWorkpiece cyl = workpiece as CylinderWorkpiece;
                        cyl.CylinderCushion = new CylinderWorkpieceCushion(cyl.CylinderCushion.Axis.Low, cyl.CylinderCushion.Axis.High, e.NewValue);
                        break;
                    case WorkpieceType.Sphere:
                        SphereWorkpiece sphere = workpiece as SphereWorkpiece;
                        sphere.SphereCushion = new SphereWorkpieceCushion(e.NewValue);
                        break;
                }

                using (var progressTask = new ProgressTrackerTask(Properties.Resources.ProcessingWorkpiecePreview, SelectedBodies.Count))
                    UpdatePreviewBody(workpiece, progressTask);
            }
        }

        /// <summary>
        /// Handles a click in one of three ways: a click with nothing preselected (while the option
        /// is off), an orientation pick, or a normal selection.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            if (!IncubatorOptions.ClearSelectionInTrueWhitespace && CurrentContext.Preselection == null)
            {
                // Unless the setting is off, translators/cad-clients should clear selection
                // in true whitespace for mouse-only node select. However, clicking on a line/axis
                // graphic of window is not considered 'true whitespace' until Working Plane stops doing
                // the incomplete hit tests that don't normally upselect to Datum/WorkPlane.
                if (!IsOverObject())
                    ResetState();

                return;
            }

            // An orientation pick never goes into the main selection. The preselected object
            // becomes the secondary selection that UpdateWorkpiecePreview reads for orientation.
            if (Mode == ToolMode.PickingOrientation)
            {
                // hijack the secondary seletion here; the user has picked something, save it
                Window.RootContext.SecondarySelection = ListHelper.List(Window.RootContext.Preselection);
                // now go back to picking bodies, or faces if the user was picking faces
                Mode = mode == ToolMode.PickingOrientation ? ToolMode.PickingBodies : mode;
                // and don't deselect the things they just picked
                return;
            }

            // Any other click runs the window's normal selection handling on the current context.
            Window.HandleSelection(CurrentContext);
        }

        #endregion

        #region IToolGuide members

        /// <summary>
        /// On enable, the cushion input is enabled and loaded with the persisted proportion. On
        /// disable, its value is saved to the static field before the group is disposed, so the
        /// next session starts with it.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                createOptionsGroup = new WorkpieceCreationCreateOptionsPanelGroup(optionsPanel, this);
                UpdateCushionControl();
                createOptionsGroup.DefaultCushionInput.SetValue(persistentDefaultCushionProportion);
            }
            else
            {
                persistentDefaultCushionProportion = createOptionsGroup.DefaultCushionInput.Value;
                createOptionsGroup.Dispose();
            }

            // The handler is attached only after the group exists and detached on disable.
            if (enable)
                createOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
            else
                createOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;
        }

        /// <summary>
        /// A change in the options, such as the cushion proportion, rebuilds the workpiece and
        /// resets any dragged dimension values.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            UpdateWorkpiecePreview();
        }

        /// <summary>
        /// Returns false for every call; the tool takes no action of its own on Escape.
        /// </summary>
        public bool ProcessEscape()
        {
            return false;
        }

        /// <summary>
        /// Filters candidate selections by the effective Mode. In body picking it accepts nominal
        /// bodies that are not already workpiece bodies. In face picking it accepts any nominal
        /// face. In orientation picking, a box accepts a coordinate system or anything LineFactory
        /// can turn into a line, a cylinder accepts only a line source, and a sphere accepts
        /// nothing.
        /// </summary>
        public bool IsValid(IEvaluation selection, bool initializing)
        {
            switch (Mode)
            {
                case ToolMode.PickingBodies:
                    if (WorkpieceBodyHelper.IsWorkpieceBody(selection as INominalBody))
                        return false;
                    if (selection is INominalBody)
                        return true;
                    return false;

                case ToolMode.PickingFaces:
                    if (selection == null)
                        return false;
                    if (selection is INominalFace)
                        return true;
                    return false;

                case ToolMode.PickingOrientation:
                    switch (workpieceType)
                    {
                        case WorkpieceType.Box:
                            if (selection is ICoordinateSystem)
                                return true;
                            if (LineFactory.GetLineFromObject(selection) != null)
                                return true;
                            return false;
                        case WorkpieceType.Cylinder:
                            if (LineFactory.GetLineFromObject(selection) != null)
                                return true;
                            return false;
                        default:
                            // Sphere and ? have no orientation so do not return any items
                            return false;
                    }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the preview from nothing. It clears the old workpiece, body and dimensions,
        /// checks that the mode has something to work from, builds a workpiece of the current type,
        /// and passes it to UpdatePreviewBody. Every early return leaves workpiece null, which
        /// disables Complete.
        /// </summary>
        private void UpdateWorkpiecePreview()
        {
            workpiece = null;
            DisposeBodyDisplay();
            dimScheme.Reset();

            ICollection<INominalBody> selectedBodies = new List<INominalBody>();
            ICollection<INominalFace> selectedFaces = new List<INominalFace>();
            int operations = 0;

            selectedBodies = CurrentContext.FilterSelection<INominalBody>();
            selectedFaces = CurrentContext.FilterSelection<INominalFace>();

            // Counts the operations for the progress bar. Orientation picking leaves the count at
            // 0, so progress runs over 2 steps; three bodies give 3 + 2 = 5.
            switch (Mode)
            {
                case ToolMode.PickingBodies:
                    if (selectedBodies.Count == 0)
                        return;
                    operations = selectedBodies.Count;
                    break;

                case ToolMode.PickingFaces:
                    if (selectedFaces.Count == 0)
                        return;
                    // A lone planar face gives no preview; with two faces, or with one non-planar
                    // face, the build goes ahead.
                    if (selectedFaces.Count == 1 && FaceGeometry.IsPlanar(selectedFaces.First().ModelerFace))
                    {
                        CommandException.Create(string.Format(Properties.Resources.MfgWorkpieceDoNotSelectASinglePlanarFaceException));
                        return;
                    }
                    operations = selectedFaces.Count;
                    break;

                case ToolMode.PickingOrientation:
                    if (selectedBodies.Count == 0 && selectedFaces.Count == 0)
                        return;
                    break;
            }

            using (var progressTask = new ProgressTrackerTask(Properties.Resources.ProcessingWorkpiecePreview, operations + 2))
            {
                progressTask.SetMessage(Properties.Resources.ProcessingWorkpiecePreview);

                // Reads the proportion from the option input, so createOptionsGroup must already
                // exist.
                double cushionProportion = createOptionsGroup.DefaultCushionInput.Value;

                var secondarySelection = CurrentContext.SecondarySelection;
                bool update = true;

                switch (workpieceType)
                {

                    // Starts from the world frame. With exactly one secondary item, a coordinate
                    // system supplies its frame and a line source supplies a frame from the line's
                    // origin and direction. The line check runs second, so if an item yields both,
                    // the line-based frame is kept; two or more items fall back to the world
                    // frame.
                    case WorkpieceType.Box:

                        IFrame coordinateSystem = Frame.World;
                        if (secondarySelection.Count == 1)
                        {
                            ICoordinateSystem system = CollectionHelper.GetFirstMember(secondarySelection) as ICoordinateSystem;
                            if (system != null)
                                coordinateSystem = system.Frame;

                            ILine line = LineFactory.GetLineFromObject(CollectionHelper.GetFirstMember(secondarySelection));
                            if (line != null)
                                coordinateSystem = new Frame(line.Origin, line.Direction);
                        }

                        workpiece = BoxWorkpiece.Create(selectedBodies, selectedFaces, null, cushionProportion, coordinateSystem, progressTask);

                        break;

                    // Defaults to an axis through the origin along Z; a single secondary item that
                    // yields a line replaces it, and anything else keeps the default.
                    case WorkpieceType.Cylinder:

                        ILine cylinderLine = new Line(Point3D.Origin, Direction.DirZ);
                        if (secondarySelection.Count == 1)
                            cylinderLine = LineFactory.GetLineFromObject(CollectionHelper.GetFirstMember(secondarySelection)) ?? cylinderLine;

                        workpiece = CylinderWorkpiece.Create(selectedBodies, selectedFaces, null, cushionProportion, cylinderLine, progressTask);

                        break;

                    // Only the bodies are passed, so selected faces do not shape a sphere.
                    case WorkpieceType.Sphere:

                        workpiece = SphereWorkpiece.Create(selectedBodies, null, cushionProportion, progressTask);

                        break;

                    // An unrecognised type leaves workpiece null and shows no preview.
                    default:
                        return;
                }

                progressTask.Step(Properties.Resources.ProcessingWorkpiecePreview);

                if (update)
                    UpdatePreviewBody(workpiece, progressTask);
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name. The old display is disposed first, so a
        /// null workpiece or a null body leaves no preview at all.
        /// </summary>
        private void UpdatePreviewBody(IWorkpiece workpiece, ProgressTrackerTask progressTask)
        {
            DisposeBodyDisplay();

            if (workpiece == null)
            {
                return;
            }

            ISolidBody previewBody;
            // The body is created inside an unclipped-partition scope, which the using block ends
            // before the display is built.
            using (new SetPartition(Partition.UnclippedPartition))
            {
                previewBody = workpiece.CreateBody();
                if (previewBody == null)
                {
                    return;
                }
            }

            // The display takes over the new solid; DisposeBodyDisplay releases both later. The
            // scenes are then refreshed, and the dimensions are attached to the body with the
            // current symmetric setting.
            bodyDisplay = new BodyDisplayTmp(previewBody, true);
            Window.UpdateScenes();
            dimScheme.Update(this.SelectedBodies, workpiece, previewBody, showSymmetricDimensions);
        }

        /// <summary>
        /// Filters the context's selection again on each read instead of caching it.
        /// </summary>
        private ICollection<INominalBody> SelectedBodies
        {
            get { return CurrentContext.FilterSelection<INominalBody>(); }
        }

        /// <summary>
        /// The select-bodies and select-faces buttons share one group; orientation and Complete are
        /// separate buttons. The command names must match those registered in SetCommandHandlers.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            ICollection<UICommand> selectionGroup =
                CollectionHelper.Create(new[]
                                                 {
                                                     UICommandManager.Instance.GetUICommand("ToolGuideMfgWorkpieceCreationSelect"),
                                                     UICommandManager.Instance.GetUICommand("ToolGuideMfgWorkpieceCreationSelectFace")
                                                 });
            dialog.AddButtonGroup(selectionGroup);
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMfgWorkpieceCreationSetOrientation"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMfgWorkpieceCreationComplete"));
        }

        /// <summary>
        /// Always false: the tool guide is never locked.
        /// </summary>
        public bool Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset when anyone has subscribed; with no subscribers it does nothing.
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Attaches or detaches the Execute and Update handlers of every tool-guide and ribbon
        /// command together, following the flag that IsEnabled passes in.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            // tool guide commands
            UICommandHelper.SetCommandHandlers("ToolGuideMfgWorkpieceCreationSelect", new UICommandEventHandler(ToolGuideMfgWorkpieceCreationSelect_Execute), new EventHandler(ToolGuideMfgWorkpieceCreationSelect_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideMfgWorkpieceCreationSelectFace", new UICommandEventHandler(ToolGuideMfgWorkpieceCreationSelectFace_Execute), new EventHandler(ToolGuideMfgWorkpieceCreationSelectFace_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideMfgWorkpieceCreationSetOrientation", new UICommandEventHandler(ToolGuideMfgWorkpieceCreationSetOrientation_Execute), new EventHandler(ToolGuideMfgWorkpieceCreationSetOrientation_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideMfgWorkpieceCreationComplete", new UICommandEventHandler(ToolGuideMfgWorkpieceCreationComplete_Execute), new EventHandler(ToolGuideMfgWorkpieceCreationComplete_Update), add);

            // manufacturing tab
            UICommandHelper.SetCommandHandlers("MfgWorkpieceCreationMakeBox", new UICommandEventHandler(MfgWorkpieceCreationMakeBox_Execute), new EventHandler(MfgWorkpieceCreationMakeBox_Update), add);
            UICommandHelper.SetCommandHandlers("MfgWorkpieceCreationMakeCylinder", new UICommandEventHandler(MfgWorkpieceCreationMakeCylinder_Execute), new EventHandler(MfgWorkpieceCreationMakeCylinder_Update), add);
            UICommandHelper.SetCommandHandlers("MfgWorkpieceCreationMakeSphere", new UICommandEventHandler(MfgWorkpieceCreationMakeSphere_Execute), new EventHandler(MfgWorkpieceCreationMakeSphere_Update), add);
            UICommandHelper.SetCommandHandlers("MfgWorkpieceCreationShowSymmetricDimensions", new UICommandEventHandler(MfgWorkpieceCreationShowSymmetricDimensions_Execute), new EventHandler(MfgWorkpieceCreationShowSymmetricDimensions_Update), add);
        }

        /// <summary>
        /// Like every command handler below, this ignores the command while the handler is inactive
        /// and leaves the command state unchanged.
        /// </summary>
        private void ToolGuideMfgWorkpieceCreationSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // Setting through Mode also clears the window's alternate-selection flag.
            Mode = ToolMode.PickingBodies;
        }

        private void ToolGuideMfgWorkpieceCreationSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = Mode == ToolMode.PickingBodies;
        }

        private void ToolGuideMfgWorkpieceCreationSelectFace_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            Mode = ToolMode.PickingFaces;
        }

        private void ToolGuideMfgWorkpieceCreationSelectFace_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = Mode == ToolMode.PickingFaces;
        }

        private void ToolGuideMfgWorkpieceCreationSetOrientation_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            Mode = ToolMode.PickingOrientation;
        }

        /// <summary>
        /// Always enabled; checked whenever the effective Mode is orientation picking, including
        /// when the window's flag alone produces it.
        /// </summary>
        private void ToolGuideMfgWorkpieceCreationSetOrientation_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            bool enable = true;

            var command = sender as UICommand;
            command.Enabled = enable;
            command.Checked = enable && Mode == ToolMode.PickingOrientation;
        }

        /// <summary>
        /// Uses the body overload when any body is selected, passing the faces as well; otherwise
        /// it uses the faces-only overload. Both commit the previewed workpiece with the current
        /// proportion. State is reset only when ExecuteCommand reports success, so a failed command
        /// keeps the preview and selection.
        /// </summary>
        private void ToolGuideMfgWorkpieceCreationComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ICollection<INominalBody> bodies = CurrentContext.FilterSelection<INominalBody>();
            ICollection<INominalFace> faces = CurrentContext.FilterSelection<INominalFace>();

            if (bodies.Count > 0)
            {
                if (Session.Current.ExecuteCommand(
                    new CreateWorkpieceCommand(Window,
                    workpiece, bodies, faces, createOptionsGroup.DefaultCushionInput.Value)))
                {
                    ResetState();
                }
            }
            else
            {
                if (Session.Current.ExecuteCommand(
                    new CreateWorkpieceCommand(Window,
                    workpiece, faces, createOptionsGroup.DefaultCushionInput.Value)))
                {
                    ResetState();
                }
            }
        }

        private void ToolGuideMfgWorkpieceCreationComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // we can complete only if we have a valid workpiece preview
            ((UICommand)sender).Enabled = workpiece != null;
        }


        /// <summary>
        /// The three Make commands only change the type; SetWorkpieceType does the rebuild.
        /// </summary>
        private void MfgWorkpieceCreationMakeBox_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            SetWorkpieceType(WorkpieceType.Box);
        }

        private void MfgWorkpieceCreationMakeBox_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = workpieceType == WorkpieceType.Box;
        }

        private void MfgWorkpieceCreationMakeCylinder_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            SetWorkpieceType(WorkpieceType.Cylinder);
        }

        private void MfgWorkpieceCreationMakeCylinder_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = workpieceType == WorkpieceType.Cylinder;
        }

        private void MfgWorkpieceCreationMakeSphere_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            SetWorkpieceType(WorkpieceType.Sphere);
        }

        private void MfgWorkpieceCreationMakeSphere_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = workpieceType == WorkpieceType.Sphere;
        }

        /// <summary>
        /// The type is stored first because UpdateWorkpiecePreview switches on it; the cushion
        /// control is then refreshed and the orientation pick is cleared.
        /// </summary>
        private void SetWorkpieceType(WorkpieceType newWorkpieceType)
        {
            workpieceType = newWorkpieceType;
            UpdateWorkpiecePreview();
            UpdateCushionControl();
            CurrentContext.ClearSecondarySelection();
        }

        /// <summary>
        /// Toggles the flag and rebuilds the preview, so the dimensions are recreated with the new
        /// setting. Because the workpiece is recreated, dragged cushion values return to the
        /// default proportion.
        /// </summary>
        private void MfgWorkpieceCreationShowSymmetricDimensions_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            showSymmetricDimensions = !showSymmetricDimensions;
            UpdateWorkpiecePreview();
        }

        /// <summary>
        /// Boxes and cylinders have axial dimensions whose symmetry can change, so the toggle is
        /// enabled only for them; a sphere has only a radius.
        /// </summary>
        private void MfgWorkpieceCreationShowSymmetricDimensions_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand command = (UICommand)sender;
            command.Enabled = workpieceType == WorkpieceType.Box || workpieceType == WorkpieceType.Cylinder;
            command.Checked = showSymmetricDimensions;
        }

        /// <summary>
        /// Always enables the cushion input whatever the type, so it stays usable for boxes,
        /// cylinders and spheres.
        /// </summary>
        private void UpdateCushionControl()
        {
            createOptionsGroup.DefaultCushionInput.Enabled = true;
        }

        /// <summary>
        /// Tree clicks always report true. In body picking, the clicked body is added to the
        /// existing selection points through IncrementSelection. In orientation picking for a box,
        /// a clicked coordinate system becomes the secondary selection directly. Face picking does
        /// nothing here.
        /// </summary>
        public bool TreeClicked(IEvaluation obj)
        {
            switch (Mode)
            {
                case ToolMode.PickingBodies:
                    IWorkpieceBodyAspect aspect;
                    if (!WorkpieceBodyHelper.TryGetWorkpieceAspect(obj as INominalBody, out aspect))
                        return true;

                    INominalBody body = obj as INominalBody;
                    if (body != null)
                    {
                        bool newGroup;
                        ICollection<SelectionPoint> selectionPoints = SelectionHelper.IncrementSelection(CurrentContext.SelectionPoints, true, out newGroup, new IEvaluation[] { body });
                        CurrentContext.SelectionPoints = selectionPoints;
                    }
                    break;

                case ToolMode.PickingOrientation:
                    if (workpieceType == WorkpieceType.Box)
                    {
                        ICoordinateSystem cs = obj as ICoordinateSystem;
                        if (cs != null)
                            CurrentContext.SecondarySelection = CollectionHelper.Create(new IEvaluation[] { cs });
                    }
                    break;
            }

            return true;
        }

        #region Override Render

        /// <summary>
        /// Draws the preview body, if any, on the underlying scene. When no scene can be found, or
        /// there is no preview, nothing is drawn; every path returns true.
        /// </summary>
        public bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            var graphicsScene = GetScene(graphics);
            if (graphicsScene == null)
            {
                return true;
            }
            if (bodyDisplay != null)
            {
                // DrawPreviewBodies takes a map from solid to display, so the single preview is
                // wrapped in a one-entry dictionary.
                var bodies = new Dictionary<ISolidBody, BodyDisplay>();
                bodies[bodyDisplay.SolidBody] = bodyDisplay;
                graphicsScene.DrawPreviewBodies(bodies, ColorHsv.GetColor(LayerHue.MelmedexLightBlue), 40);
            }
            return true;
        }

        /// <summary>
        /// Returns the graphics itself when it is a GraphicsScene. For TransformedGraphics it
        /// returns the wrapped original scene when that is a GraphicsScene. Anything else gives
        /// null.
        /// </summary>
        public static GraphicsScene GetScene(IGraphics graphics)
        {
            GraphicsScene scene = graphics as GraphicsScene;
            if (scene != null)
            {
                return scene;
            }

            TransformedGraphics transformedGraphics = graphics as TransformedGraphics;
            if (transformedGraphics == null)
            {
                return null;
            }
            scene = transformedGraphics.OriginalScene as GraphicsScene;
            return scene;
        }

        #endregion
    }
}
