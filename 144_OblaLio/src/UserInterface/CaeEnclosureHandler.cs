/*
 * Builds an enclosure (box, cylinder, sphere or custom shape) around the selected solid bodies and
 * meshes, shows it as a green preview body with editable dimensions, and creates it through a
 * command when the user completes the tool. Enabling the handler subscribes it to window
 * selection, key and undo events and creates the dimensioning scheme; disabling removes them
 * again. Selection, option and undo changes rebuild the enclosure in UpdateEnclosurePreview, which
 * passes it to UpdatePreviewBody to make the temporary body and refresh the dimensions. Dimension
 * drags edit the existing enclosure's cushion and rebuild only the body. Bodies are picked into
 * the primary selection and orientations or custom shapes into the secondary selection, switched
 * through the window's NextSelectionAlt flag. The enclosure type, cushion proportion and toggles
 * are static, so they carry over from one handler instance to the next.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Class that handles all user events such as mouse clicking and moving
    /// </summary>
    internal class CaeEnclosureHandler : AbstractClickInteractionHandler, IToolGuide, ICustomRender
    {
        /// <summary>
        /// Enclosure built from the current selection; null when nothing is selected, when a custom
        /// shape has no single shape body, or after a reset. CanComplete depends on it being
        /// non-null.
        /// </summary>
        private IEnclosure enclosure;
        /// <summary>
        /// Temporary display of the preview body; it owns its SolidBody, which DisposeBodyDisplay
        /// disposes together with it.
        /// </summary>
        private BodyDisplayTmp bodyDisplay;
        /// <summary>
        /// Passed unchanged to CreateEnclosureCommand when the user completes.
        /// </summary>
        private bool doBoolean;
        /// <summary>
        /// Static, so the symmetric-dimension toggle survives closing and reopening the tool; its
        /// starting value is the negation of ApplicationHelper.Instance.IsDisco.
        /// </summary>
        private static bool showSymmetricDimensions = !ApplicationHelper.Instance.IsDisco;
        /// <summary>
        /// Static toggle passed to CreateEnclosureCommand; flipped only by the
        /// CaeEnclosureCreateShareTopology command.
        /// </summary>
        private static bool createShareTopology = false;
        /// <summary>
        /// Owning tool, called back to refresh its HUD panel when the enclosure type changes.
        /// </summary>
        private CaeEnclosureTool tool;

        private CaeEnclosureCreateOptionsPanelGroup createOptionsGroup;
        private HudPrimaryOptionsGroup primaryOptionsGroup;

        /// <summary>
        /// Cushion proportion shared by both cushion inputs and kept across tool sessions; each
        /// input is seeded from it when created and writes its value back when torn down.
        /// </summary>
        private static double persistentDefaultCushionProportion = 0.25;

        public HudPrimaryOptionsGroup PrimaryOptionsGroup
        {
            get
            {
                return primaryOptionsGroup;
            }
        }

        /// <summary>
        /// Exists only while the handler is enabled: created in the IsEnabled setter on enable,
        /// disposed and set to null on disable.
        /// </summary>
        private CaeEnclosureToolDimensioningScheme dimScheme;
        /// <summary>
        /// Static, so the chosen enclosure type carries over to the next use of the tool; it also
        /// decides which mode the alternate selection maps to.
        /// </summary>
        private static EnclosureType enclosureType;
        public EnclosureType EnclosureType
        {
            get
            {
                return enclosureType;
            }
        }
        public double PersistentDefaultCushionProportion
        {
            get
            {
                return persistentDefaultCushionProportion;
            }
            set
            {
                persistentDefaultCushionProportion = value;
            }
        }
        /// <summary>
        /// Set for the duration of the create command so that undo position changes during it do
        /// not rebuild the preview.
        /// </summary>
        Flag creationInProgress = false;
        public CaeEnclosureHandler(IInteractionWindow window, bool doBoolean, CaeEnclosureTool tool) : base(window)
        {
            this.doBoolean = doBoolean;
            this.tool = tool;
        }

        /// <summary>
        /// Returns the hint text for the mode derived from NextSelectionAlt and the enclosure type,
        /// or an empty string for any other value.
        /// </summary>
        public string Hint()
        {
            switch (Mode)
            {
                case ToolMode.PickingBodies:
                    return HintResources.CaeEnclosurePickingBodies;
                case ToolMode.PickingCustomShape:
                    return HintResources.CaeEnclosurePickingCustomShape;
                case ToolMode.PickingOrientation:
                    return HintResources.CaeEnclosurePickingOrientation;
                default:
                    return string.Empty;
            }
        }

        public enum ToolMode
        {
            PickingBodies,
            PickingOrientation,
            PickingCustomShape,
        }

        /// <summary>
        /// Gets or sets the mode that's currently active.
        /// </summary>
        private ToolMode Mode
        {
            // The mode is not stored: it is read back from the window's alternate-selection flag,
            // and with that flag set the enclosure type picks orientation or custom shape. For
            // example, after setting PickingOrientation while the type is CustomShapeEnclosure,
            // the getter returns PickingCustomShape.
            get
            {
                if (!Window.NextSelectionAlt)
                {
                    return ToolMode.PickingBodies;
                }
                else
                {
                    if (enclosureType != EnclosureType.CustomShapeEnclosure)
                    {
                        return ToolMode.PickingOrientation;
                    }
                    else
                    {
                        return ToolMode.PickingCustomShape;
                    }
                }
            }

            // Both alternate modes only set the same flag, so which one is reported afterwards
            // depends on enclosureType.
            set
            {
                switch (value)
                {
                    case ToolMode.PickingBodies:
                        Window.NextSelectionAlt = false;
                        break;
                    case ToolMode.PickingOrientation:
                        Window.NextSelectionAlt = true;
                        break;
                    case ToolMode.PickingCustomShape:
                        Window.NextSelectionAlt = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the primary selection, drops the enclosure and its preview body and resets the
        /// dimensions. It needs dimScheme, so it only works while the handler is enabled.
        /// </summary>
        private void ResetState()
        {
            CurrentContext.ClearSelection();
            enclosure = null;
            DisposeBodyDisplay();

            dimScheme.Reset();
        }

        /// <summary>
        /// Disposes the solid body before its display because the display holds that body; setting
        /// the field to null stops Render from drawing it and makes repeated calls harmless.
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
        /// This controls if an AbstractClickInteractionHandler is active and its overriden 
        /// methods are called.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Leaving early on an unchanged value keeps event handlers from being added twice
                // or removed when they were never added.
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                // Registers or removes the ten UI command handlers in step with enablement.
                SetCommandHandlers(value);

                if (value)
                {
                    this.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(Window_PreselectionHitListChanged);
                    this.Window.SelectionChanged += new SelectionEventHandler(Window_SelectionChanged);
                    this.Window.KeyDown += new KeyEventHandler(Window_OnKeyDown);
                }
                else
                {
                    this.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(Window_PreselectionHitListChanged);
                    this.Window.SelectionChanged -= new SelectionEventHandler(Window_SelectionChanged);
                    this.Window.KeyDown -= new KeyEventHandler(Window_OnKeyDown);
                }

                if (value)
                {
                    // Undo, redo or any other change of undo position rebuilds the preview so that
                    // it matches the model.
                    UndoManagerBase.Instance.PositionChanged += new System.EventHandler(Instance_PositionChanged);
                }
                else
                {
                    UndoManagerBase.Instance.PositionChanged -= new System.EventHandler(Instance_PositionChanged);
                }

                if (value)
                {
                    // The scheme has to exist before UpdateEnclosurePreview runs below, since that
                    // method resets and updates it.
                    dimScheme = new CaeEnclosureToolDimensioningScheme(Window.RootUIObject);
                    dimScheme.ValueChanged += new System.EventHandler<ValueChangedEventArgs<double>>(dimScheme_ValueChanged);
                }
                else
                {
                    dimScheme.ValueChanged -= new System.EventHandler<ValueChangedEventArgs<double>>(dimScheme_ValueChanged);
                    dimScheme.Dispose();
                    dimScheme = null;
                }
                // Builds a preview at once when the tool opens with bodies already selected.
                if (value && CurrentContext.Selection.Count > 0)
                {
                    UpdateEnclosurePreview();
                }
                if (!value)
                {
                    DisposeBodyDisplay();
                }
            }
        }

        private void Window_OnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Return completes the tool only when an enclosure exists; otherwise the key does
            // nothing here.
            if (keyEventArgs.KeyCode == Keys.Return)
            {
                if (CanComplete)
                {
                    ToolGuideCaeEnclosureComplete_Execute(sender, UICommandEventArgs.Empty);
                }
            }
        }

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            UpdateEnclosurePreview();
        }

        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // Makes hovering a face preselect its whole body, since only bodies are picked.
            ToolHelper.UpselectFacesToBodies(e);
        }

        /// <summary>
        /// True when any entry in the window's current hit list is non-empty, which tells a click
        /// on geometry apart from a click on empty space.
        /// </summary>
        private bool IsOverObject()
        {
            foreach (SelectionHit hit in Window.CurrentHitList)
            {
                if (!hit.IsEmpty)
                {
                    return true;
                }
            }
            return false;
        }

        private void Instance_PositionChanged(object sender, System.EventArgs e)
        {
            // Skipped while the create command runs; after a successful command ResetState clears
            // everything anyway.
            if (creationInProgress) return;
            this.UpdateEnclosurePreview();
        }

        /// <summary>
        /// Symmetric edits go through the CreateModified overload without an end, which the axis
        /// and value alone decide; otherwise only the given end of the axis changes. The
        /// enclosure's cushion is replaced by a new value rather than changed in place.
        /// </summary>
        private static void UpdateBoxCushion(BoxEnclosure boxEnclosure, BoxEnclosureCushion.Axis axis, BoxEnclosureCushion.End end, bool symmetric, double newValue)
        {
            var originalSettings = boxEnclosure.BoxCushion;
            if (symmetric)
            {
                boxEnclosure.BoxCushion = BoxEnclosureCushion.CreateModified(originalSettings, axis, newValue);
            }
            else
            {
                boxEnclosure.BoxCushion = BoxEnclosureCushion.CreateModified(originalSettings, axis, end, newValue);
            }
        }

        /// <summary>
        /// Rebuilds the cylinder cushion from axis low, axis high and radius. Symmetric sets both
        /// axis ends to newValue; otherwise only the named end changes. For example, low 1, high 3,
        /// radius 2 edited at High to 5 gives (1, 5, 2).
        /// </summary>
        private static void UpdateCylinderCushion(CylinderEnclosure cylinderEnclosure, BoxEnclosureCushion.End end, bool symmetric, double newValue)
        {
            var originalSettings = cylinderEnclosure.CylinderCushion;
            if (symmetric)
            {
                cylinderEnclosure.CylinderCushion = new CylinderEnclosureCushion(newValue, newValue, originalSettings.Radius);
            }
            else
            {
                switch (end)
                {
                    case BoxEnclosureCushion.End.Low:
                        cylinderEnclosure.CylinderCushion = new CylinderEnclosureCushion(newValue, originalSettings.Axis.High, originalSettings.Radius);
                        break;
                    case BoxEnclosureCushion.End.High:
                        cylinderEnclosure.CylinderCushion = new CylinderEnclosureCushion(originalSettings.Axis.Low, newValue, originalSettings.Radius);
                        break;
                }
            }
        }

        /// <summary>
        /// An axis dimension edits the axis cushion of a box or cylinder; a radius dimension edits
        /// the radius of a cylinder or sphere. Only the preview body is rebuilt from the changed
        /// enclosure, so the other cushion values stay as they are, unlike in
        /// UpdateEnclosurePreview, which builds a new enclosure from the default proportion.
        /// </summary>
        private void dimScheme_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            var axisDimension = sender as CaeEnclosureToolDimensioningScheme.AxisDimension;
            if (axisDimension != null)
            {
                switch (enclosureType)
                {
                    case EnclosureType.BoxEnclosure:
                        // The end is ignored for the box when symmetric is set, because
                        // UpdateBoxCushion then uses the overload without an end.
                        UpdateBoxCushion(enclosure as BoxEnclosure, axisDimension.Axis, axisDimension.End, showSymmetricDimensions, e.NewValue);
                        break;
                    case EnclosureType.CylinderEnclosure:
                        UpdateCylinderCushion(enclosure as CylinderEnclosure, axisDimension.End, showSymmetricDimensions, e.NewValue);
                        break;
                }

                // The step count here is the number of selected nominal bodies only; meshes are
                // not counted.
                using (var progressTask = new ProgressTrackerTask(Resources.ProcessingEnclosurePreview, SelectedBodies.Count, true))
                {
                    UpdatePreviewBody(enclosure, progressTask);
                }
            }
            else if (sender is CaeEnclosureToolDimensioningScheme.RadiusDimension)
            {
                switch (enclosureType)
                {
                    case EnclosureType.CylinderEnclosure:
                        var cylinderEnclosure = enclosure as CylinderEnclosure;
                        // Keeps both axis ends and replaces only the radius.
                        cylinderEnclosure.CylinderCushion = new CylinderEnclosureCushion(cylinderEnclosure.CylinderCushion.Axis.Low, cylinderEnclosure.CylinderCushion.Axis.High, e.NewValue);
                        break;
                    case EnclosureType.SphereEnclosure:
                        var sphereEnclosure = enclosure as SphereEnclosure;
                        sphereEnclosure.SphereCushion = new SphereEnclosureCushion(e.NewValue);
                        break;
                }

                using (var progressTask = new ProgressTrackerTask(Resources.ProcessingEnclosurePreview, SelectedBodies.Count, true))
                {
                    UpdatePreviewBody(enclosure, progressTask);
                }
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            // With the whitespace option off and nothing preselected, a click in empty space
            // resets the tool and a click over an object with no preselection does nothing; every
            // other click goes to the else branch.
            if ((!IncubatorOptions.ClearSelectionInTrueWhitespace) && (CurrentContext.Preselection == null))
            {
                if (!IsOverObject())
                {
                    ResetState();
                }
            }
            else
            {
                // In orientation mode the preselected object becomes the whole secondary
                // selection, and clearing NextSelectionAlt returns the tool to body picking, so
                // each orientation pick takes one click.
                if (Mode == ToolMode.PickingOrientation)
                {
                    ((IHasSelection)Window.RootContext).SecondarySelection = ListHelper.List(((IHasSelection)Window.RootContext).Preselection);
                    this.Window.NextSelectionAlt = false;
                }
                else
                {
                    Window.HandleSelection(CurrentContext);
                }
            }
        }

        /// <summary>
        /// Seeding the input before subscribing to ValueChanged means the seed value is not handled
        /// as a user change. On disable the current value is saved to the static proportion before
        /// the group is disposed.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                createOptionsGroup = new CaeEnclosureCreateOptionsPanelGroup(optionsPanel, this);
                // Enables or disables the cushion input at once for the current enclosure type.
                UpdateCushionControl();

                createOptionsGroup.DefaultCushionInput.SetValue(persistentDefaultCushionProportion);
            }
            else
            {
                persistentDefaultCushionProportion = createOptionsGroup.DefaultCushionInput.Value;
                createOptionsGroup.Dispose();
            }

            if (enable)
            {
                createOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                createOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;
            }
        }

        /// <summary>
        /// Either cushion input writes the shared proportion, UpdateCushionValue copies it to the
        /// other input, and the preview is always rebuilt.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            // UpdateCushionValue(true) writes into createOptionsGroup, so this guard keeps a
            // change from the primary group from reaching it before the create group exists.
            if (createOptionsGroup != null)
            {
                if (sender is HudPrimaryOptionsGroup)
                {
                    PersistentDefaultCushionProportion = primaryOptionsGroup.PrimaryCushionInput.Value;
                    UpdateCushionValue(true);
                }
                else if (sender is CaeEnclosureCreateOptionsPanelGroup)
                {
                    PersistentDefaultCushionProportion = createOptionsGroup.DefaultCushionInput.Value;
                    UpdateCushionValue(false);
                }
            }
            // UpdateEnclosurePreview reads the cushion from the create group's input, so a
            // primary-input change reaches the enclosure only through the copy made just above.
            UpdateEnclosurePreview();
        }

        /// <summary>
        /// Always returns false, so cancelling is never blocked by this tool.
        /// </summary>
        public bool ProcessEscape()
        {
            return false;
        }


        /// <summary>
        /// Filters what may be selected in the current mode. Body picking accepts closed nominal
        /// bodies that are not enclosure bodies, and solid meshes only under the AdditiveMfg
        /// license. Orientation picking accepts coordinate systems or anything that yields a line
        /// for boxes, only lines for cylinders, and nothing for the other types. Custom-shape
        /// picking accepts any nominal body that is not an enclosure body, and any mesh.
        /// </summary>
        public bool IsValid(IEvaluation selection, bool initializing)
        {
            switch (Mode)
            {
                case ToolMode.PickingBodies:
                    if (EnclosureBodyHelper.IsEnclosureBody(selection as INominalBody))
                    {
                        return false;
                    }
                    if (selection is INominalBody)
                    {
                        if (((INominalBody)selection).Form.Body.IsClosedBody)
                        {
                            return true;
                        }
                    }
                    else if (License.Instance.AdditiveMfg && selection is IMesh)
                    {
                        // A mesh counts only when its display has a connected mesh that reports
                        // itself solid.
                        var connectedMesh = GraphicsSceneContext.GetMeshDisplay(selection as IMesh).ConnectedMesh;
                        if (connectedMesh != null && connectedMesh.IsSolid)
                        {
                            return true;
                        }
                    }
                    return false;
                case ToolMode.PickingOrientation:
                    switch (enclosureType)
                    {
                        case EnclosureType.BoxEnclosure:
                            if (selection is ICoordinateSystem)
                            {
                                return true;
                            }
                            else if (LineFactory.GetLineFromObject(selection) != null)
                            {
                                return true;
                            }
                            break;
                        case EnclosureType.CylinderEnclosure:
                            if (LineFactory.GetLineFromObject(selection) != null)
                            {
                                return true;
                            }
                            break;
                    }
                    return false;
                case ToolMode.PickingCustomShape:
                    if (EnclosureBodyHelper.IsEnclosureBody(selection as INominalBody))
                    {
                        return false;
                    }
                    if ((selection as INominalBody) != null)
                    {
                        return true;
                    }
                    if ((selection as IMesh) != null)
                    {
                        return true;
                    }
                    return false;
            }
            return false;

        }

        /// <summary>
        /// Copies the shared proportion into the input that did not raise the change, so the two
        /// stay equal; the primary input may not exist yet, hence its null check.
        /// </summary>
        public void UpdateCushionValue(bool fromPrimary)
        {
            if (fromPrimary)
            {
                createOptionsGroup.DefaultCushionInput.SetValue(PersistentDefaultCushionProportion);
            }
            else if (primaryOptionsGroup != null)
            {
                primaryOptionsGroup.PrimaryCushionInput.SetValue(PersistentDefaultCushionProportion);
            }
        }

        /// <summary>
        /// Rebuilds the enclosure from scratch: it clears the previous enclosure, body and
        /// dimensions, returns with nothing built if neither bodies nor meshes are selected, then
        /// creates an enclosure of the current type with the default cushion proportion.
        /// </summary>
        private void UpdateEnclosurePreview()
        {
            enclosure = null;

            DisposeBodyDisplay();

            dimScheme.Reset();

            var nominalSelection = CurrentContext.FilterSelection<INominalBody>();
            var meshSelection = CurrentContext.FilterSelection<IMesh>();

            if (nominalSelection.Count == 0 && meshSelection.Count == 0)
            {
                return;
            }

            // The progress total is the selected item count plus two, or just two for custom
            // shapes. For example, a box around two bodies and one mesh tracks five steps.
            var selectionCount = enclosureType != EnclosureType.CustomShapeEnclosure ? nominalSelection.Count + meshSelection.Count : 0;
            using (var progressTask = new ProgressTrackerTask(Resources.ProcessingEnclosurePreview, selectionCount + 2, true))
            {
                double requestedCushionSize = createOptionsGroup.DefaultCushionInput.Value;

                var secondarySelection = this.CurrentContext.SecondarySelection;

                bool update = true;
                switch (enclosureType)
                {
                    case EnclosureType.BoxEnclosure:
                        // The world frame is the default; a single secondary pick replaces it. If
                        // that pick yields a line, the frame built from the line's origin and
                        // direction wins over a coordinate system frame.
                        IFrame enclosureFrame = Frame.World;
                        if (secondarySelection.Count == 1)
                        {
                            var coordinateSystem = secondarySelection.GetFirstMember() as ICoordinateSystem;
                            if (coordinateSystem != null)
                            {
                                enclosureFrame = coordinateSystem.Frame;
                            }

                            var line = LineFactory.GetLineFromObject(secondarySelection.GetFirstMember());
                            if (line != null)
                            {
                                enclosureFrame = new Frame(line.Origin, line.Direction);
                            }
                        }
                        enclosure = BoxEnclosure.Create(nominalSelection, meshSelection, null, requestedCushionSize, enclosureFrame, progressTask);
                        break;
                    case EnclosureType.CylinderEnclosure:
                        // The default axis is the Z direction through the origin; a single
                        // secondary pick that yields a line replaces it, and anything else keeps
                        // the default.
                        ILine cylinderAxis = new Line(Point3D.Origin, Direction.DirZ);
                        if (secondarySelection.Count == 1)
                        {
                            cylinderAxis = LineFactory.GetLineFromObject(secondarySelection.GetFirstMember()) ?? cylinderAxis;
                        }
                        enclosure = CylinderEnclosure.Create(nominalSelection, meshSelection, null, requestedCushionSize, cylinderAxis, progressTask);
                        break;
                    case EnclosureType.SphereEnclosure:
                        enclosure = SphereEnclosure.Create(nominalSelection, meshSelection, null, requestedCushionSize, progressTask);
                        break;
                    case EnclosureType.CustomShapeEnclosure:
                        INominalBody body;
                        // A custom shape needs exactly one nominal body in the secondary
                        // selection; otherwise no enclosure is built and CanComplete is false.
                        if (CurrentContext.FilterSecondarySelection<INominalBody>().TryGetSingleMember(out body))
                        {
                            enclosure = CustomShapeEnclosure.Create(nominalSelection, meshSelection, body);
                        }
                        else
                        {
                            enclosure = null;
                        }
                        // Custom shapes skip UpdatePreviewBody, so there is no preview body or
                        // dimensions, but a built enclosure still allows completion.
                        update = false;
                        break;
                }
                progressTask.Step(Resources.ProcessingEnclosurePreview);

                if (update)
                {
                    this.UpdatePreviewBody(enclosure, progressTask);
                }
            }
        }

        /// <summary>
        /// Creates the solid body for the given enclosure, wraps it in a temporary display,
        /// requests a redraw and refreshes the dimensions from the selected bodies. A null
        /// enclosure or a body that cannot be created leaves no preview.
        /// </summary>
        private void UpdatePreviewBody(IEnclosure enclosure, ProgressTrackerTask progressTask)
        {
            DisposeBodyDisplay();
            if (enclosure == null)
            {
                return;
            }
            ISolidBody enclosureBody;
            // The preview body is created in the DetailTracking partition for the duration of this
            // scope.
            using (new SetPartition(Partition.DetailTracking))
            {
                enclosureBody = enclosure.CreateBody(null);
                if (enclosureBody == null)
                {
                    return;
                }
                var bounds = enclosureBody.GetBoundingBox(OblaLio.Geometry.Matrix.Identity);
                // A body whose bounding box leaves the modeling range gets an error status and is
                // disposed without a preview. The enclosure field stays set, so completing is
                // still enabled.
                if (!Accuracy.ModelingRange.Contains(bounds))
                {
                    Session.Current.StatusQueue.ReportStatus("Modeling range exceeded", StatusMessageType.Error);
                    enclosureBody.Dispose();
                    return;
                }
            }
            // The display takes over the body; DisposeBodyDisplay later disposes both.
            bodyDisplay = new BodyDisplayTmp(enclosureBody, true);

            // Redraws the scenes so that Render draws the new preview body.
            Window.UpdateScenes();

            dimScheme.Update(SelectedBodies, enclosure, enclosureBody, showSymmetricDimensions);
        }

        /// <summary>
        /// Only nominal bodies; selected meshes are excluded.
        /// </summary>
        private ICollection<INominalBody> SelectedBodies
        {
            get
            {
                return CurrentContext.FilterSelection<INominalBody>();
            }
        }

        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The select button, then the orientation and custom-shape buttons as one group, then
            // the complete button.
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeEnclosureSelect"));

            var selectionGroup = CollectionHelper.Create(
                UICommandManager.Instance.GetUICommand("ToolGuideCaeEnclosureSetOrientation"),
                UICommandManager.Instance.GetUICommand("ToolGuideCaeEnclosureCustomShape")
             );
            dialog.AddButtonGroup(selectionGroup);

            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeEnclosureComplete"));
        }

        public bool Locked
        {
            // Always false, so escape and ToolCancel are not blocked.
            get { return false; }
        }

        public event System.EventHandler Reset;

        public void OnReset()
        {
            if (Reset != null)
            {
                Reset(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds or removes, by command name, the Execute and Update handler pair of each of the ten
        /// commands, depending on add.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideCaeEnclosureSelect", ToolGuideCaeEnclosureSelect_Execute, ToolGuideCaeEnclosureSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeEnclosureSetOrientation", ToolGuideCaeEnclosureSetOrientation_Execute, ToolGuideCaeEnclosureSetOrientation_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeEnclosureCustomShape", ToolGuideCaeEnclosureCustomShape_Execute, ToolGuideCaeEnclosureCustomShape_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeEnclosureComplete", ToolGuideCaeEnclosureComplete_Execute, ToolGuideCaeEnclosureComplete_Update, add);

            UICommandHelper.SetCommandHandlers("CaeEnclosureMakeBox", CaeEnclosureMakeBox_Execute, CaeEnclosureMakeBox_Update, add);
            UICommandHelper.SetCommandHandlers("CaeEnclosureMakeCylinder", CaeEnclosureMakeCylinder_Execute, CaeEnclosureMakeCylinder_Update, add);
            UICommandHelper.SetCommandHandlers("CaeEnclosureMakeSphere", CaeEnclosureMakeSphere_Execute, CaeEnclosureMakeSphere_Update, add);
            UICommandHelper.SetCommandHandlers("CaeEnclosureMakeCustomShape", CaeEnclosureMakeCustomShape_Execute, CaeEnclosureMakeCustomShape_Update, add);
            UICommandHelper.SetCommandHandlers("CaeEnclosureShowSymmetricDimensions", CaeEnclosureShowSymmetricDimensions_Execute, CaeEnclosureShowSymmetricDimensions_Update, add);
            UICommandHelper.SetCommandHandlers("CaeEnclosureCreateShareTopology", CaeEnclosureCreateShareTopology_Execute, CaeEnclosureCreateShareTopology_Update, add);
        }

        void CaeEnclosureCreateShareTopology_Execute(object sender, UICommandEventArgs e)
        {
            // The handlers are registered while the handler is enabled but act only while it is
            // also active.
            if (!IsActive)
            {
                return;
            }
            // Affects only the next completed enclosure; the preview is not rebuilt.
            createShareTopology = !createShareTopology;
        }

        void CaeEnclosureCreateShareTopology_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            uiCommand.Checked = createShareTopology;
        }

        private void ToolGuideCaeEnclosureSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            // Clears NextSelectionAlt, so the next picks go to the primary selection.
            Mode = ToolMode.PickingBodies;
        }

        private void ToolGuideCaeEnclosureSelect_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = Mode == ToolMode.PickingBodies;
        }

        private void ToolGuideCaeEnclosureSetOrientation_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            Mode = ToolMode.PickingOrientation;
        }

        private void ToolGuideCaeEnclosureSetOrientation_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            // Orientation picking does not apply to custom shapes, so the button is disabled and
            // unchecked for that type.
            bool enabled = (enclosureType != EnclosureType.CustomShapeEnclosure);
            UICommand uiCommand = sender as UICommand;
            uiCommand.Enabled = enabled;
            uiCommand.Checked = enabled && Mode == ToolMode.PickingOrientation;
        }

        private void ToolGuideCaeEnclosureCustomShape_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            // Mode is set before the type: the mode setter only raises NextSelectionAlt, and the
            // type change then makes the getter report PickingCustomShape. Unlike
            // SetEnclosureType, this keeps the secondary selection and passes true to
            // UpdateHudPanel.
            Mode = ToolMode.PickingCustomShape;
            enclosureType = EnclosureType.CustomShapeEnclosure;
            UpdateEnclosurePreview();
            tool.UpdateHudPanel(true);
        }

        private void ToolGuideCaeEnclosureCustomShape_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = Mode == ToolMode.PickingCustomShape;
        }

        /// <summary>
        /// Splits the selection points into nominal bodies and meshes and executes the create
        /// command with the enclosure built for the preview, the cushion proportion, doBoolean and
        /// the shared-topology toggle.
        /// </summary>
        private void ToolGuideCaeEnclosureComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            // The flag holds for the whole scope so that the undo position handler skips its
            // rebuild while the command runs.
            using (new SetFlag(creationInProgress, true))
            {
                var nominalSelection = CurrentContext.SelectionPoints.Where(p => p.Target is INominalBody).ToList();
                var meshSelection = CurrentContext.SelectionPoints.Where(p => p.Target is IMesh).ToList();
                // On success the tool resets for a new enclosure; on failure the selection and
                // preview are kept so the user can adjust and retry.
                if (Session.Current.ExecuteCommand(CreateEnclosureCommand.Create(Window, enclosure, nominalSelection.Cast<ISelectionPoint>(), meshSelection.Cast<ISelectionPoint>(), createOptionsGroup.DefaultCushionInput.Value, doBoolean, createShareTopology, true, null)))
                {
                    ResetState();
                }
            }

        }

        private void ToolGuideCaeEnclosureComplete_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            UICommand uiCommand = sender as UICommand;
            uiCommand.Enabled = CanComplete;
        }


        /// <summary>
        /// Completion needs only an enclosure; a custom shape counts even though it has no preview
        /// body.
        /// </summary>
        private bool CanComplete
        {
            get
            {
                return enclosure != null;
            }
        }

        private void CaeEnclosureMakeBox_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            SetEnclosureType(EnclosureType.BoxEnclosure);
        }

        private void CaeEnclosureMakeBox_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            uiCommand.Checked = enclosureType == EnclosureType.BoxEnclosure;
        }

        private void CaeEnclosureMakeCylinder_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            SetEnclosureType(EnclosureType.CylinderEnclosure);
        }

        private void CaeEnclosureMakeCylinder_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            uiCommand.Checked = enclosureType == EnclosureType.CylinderEnclosure;
        }

        private void CaeEnclosureMakeSphere_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            SetEnclosureType(EnclosureType.SphereEnclosure);
        }

        private void CaeEnclosureMakeSphere_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            uiCommand.Checked = enclosureType == EnclosureType.SphereEnclosure;
        }

        private void CaeEnclosureMakeCustomShape_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            SetEnclosureType(EnclosureType.CustomShapeEnclosure);
        }

        private void CaeEnclosureMakeCustomShape_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            uiCommand.Checked = enclosureType == EnclosureType.CustomShapeEnclosure;
        }

        /// <summary>
        /// The preview is rebuilt for the new type before the secondary selection is cleared; the
        /// cushion input is then enabled or disabled, and the HUD panel refreshes with false.
        /// </summary>
        private void SetEnclosureType(EnclosureType newEnclosureType)
        {
            enclosureType = newEnclosureType;
            UpdateEnclosurePreview();
            UpdateCushionControl();
            this.CurrentContext.ClearSecondarySelection();
            tool.UpdateHudPanel(false);
        }

        private void CaeEnclosureShowSymmetricDimensions_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            // Symmetry changes how dimension edits are applied, so the preview and dimensions are
            // rebuilt with the new setting.
            showSymmetricDimensions = !showSymmetricDimensions;
            UpdateEnclosurePreview();
        }

        void CaeEnclosureShowSymmetricDimensions_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var uiCommand = sender as UICommand;
            // Only boxes and cylinders have axis dimensions, the only ones that use the symmetric
            // setting.
            uiCommand.Enabled = (enclosureType == EnclosureType.BoxEnclosure || enclosureType == EnclosureType.CylinderEnclosure);
            uiCommand.Checked = showSymmetricDimensions;
        }

        void UpdateCushionControl()
        {
            // The custom-shape path never uses the cushion proportion, so its input is disabled
            // for that type.
            createOptionsGroup.DefaultCushionInput.Enabled = !(enclosureType == EnclosureType.CustomShapeEnclosure);
        }

        /// <summary>
        /// Handles a click on an object in the tree for the current mode and always reports it as
        /// handled, including the ignored enclosure bodies.
        /// </summary>
        public bool TreeClicked(IEvaluation obj)
        {
            switch (Mode)
            {
                case ToolMode.PickingBodies:

                    // Can't pick an enclosure body as the input for an enclosure
                    IEnclosureBodyAspect aspect;
                    if (EnclosureBodyHelper.TryGetEnclosureAspect(obj as INominalBody, out aspect))
                    {
                        return true;
                    }

                    {
                        INominalBody body = obj as INominalBody;
                        if (body != null)
                        {
                            bool changed;
                            // Adds the clicked body to the selection points through
                            // IncrementSelection; the changed flag is not used.
                            var section = SelectionHelper.IncrementSelection(CurrentContext.SelectionPoints, true, out changed, body);
                            CurrentContext.SelectionPoints = section;
                        }
                    }
                    break;
                case ToolMode.PickingOrientation:
                    // Only boxes take an orientation from the tree, and only from a coordinate
                    // system, which becomes the sole secondary selection.
                    if (enclosureType == EnclosureType.BoxEnclosure)
                    {
                        ICoordinateSystem coordinateSystem = obj as ICoordinateSystem;
                        if (coordinateSystem != null)
                        {
                            this.CurrentContext.SecondarySelection = CollectionHelper.Create<IEvaluation>(coordinateSystem);
                        }
                    }
                    break;
                case ToolMode.PickingCustomShape:
                    {
                        // Can't pick an enclosure body as the input for an enclosure
                        IEnclosureBodyAspect aspect2;
                        if (EnclosureBodyHelper.TryGetEnclosureAspect(obj as INominalBody, out aspect2))
                        {
                            return true;
                        }

                        // Sets the Solid body preview or selection
                        INominalBody body = obj as INominalBody;
                        if (body != null)
                        {
                            // The clicked body becomes the only secondary selection and so the
                            // shape used by UpdateEnclosurePreview.
                            this.CurrentContext.SecondarySelection = CollectionHelper.Create<IEvaluation>(body);
                        }
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Draws the preview body in green when there is one and the graphics lead to a
        /// GraphicsScene; it returns true in every case.
        /// </summary>
        public bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            var scene = GetScene(graphics);
            if (scene == null) return true;
            if (bodyDisplay != null)
            {
                var plot = new Dictionary<ISolidBody, BodyDisplay>();
                plot[bodyDisplay.SolidBody] = bodyDisplay;
                scene.DrawPreviewBodies(plot, ColorHsv.GetColor(LayerHue.Green), 40, false, false);
            }

            return true;
        }

        /// <summary>
        /// Accepts a GraphicsScene directly or unwraps the original scene of a TransformedGraphics;
        /// any other graphics, or a wrapped scene of another type, gives null.
        /// </summary>
        public static GraphicsScene GetScene(IGraphics graphics)
        {
            GraphicsScene scene = graphics as GraphicsScene;
            if (scene != null)
            {
                return scene;
            }
            TransformedGraphics transform = graphics as TransformedGraphics;
            if (transform == null)
            {
                return null;
            }
            scene = transform.OriginalScene as GraphicsScene;
            return scene;
        }

        /// <summary>
        /// Builds the HUD cushion input the same way as InitializeToolOptions: it seeds the value
        /// from the shared proportion, sets zero as the minimum and subscribes afterwards. On
        /// disable the value is saved before the group is disposed.
        /// </summary>
        public void InitializeToolPrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                primaryOptionsGroup = new HudPrimaryOptionsGroup(primaryOptionsPanel);

                primaryOptionsGroup.AddInputControls(this);

                primaryOptionsGroup.PrimaryCushionInput.SetValue(persistentDefaultCushionProportion);
                // The minimum is set only on this input; the create-options input gets no minimum
                // here.
                primaryOptionsGroup.PrimaryCushionInput.MinimumValue = 0.0;

                primaryOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                persistentDefaultCushionProportion = primaryOptionsGroup.PrimaryCushionInput.Value;
                primaryOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                primaryOptionsGroup.Dispose();
            }
        }

    }
}
