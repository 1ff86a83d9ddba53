/*
 * Provides the shared base behaviour for sketch tools: it holds an optional cancel-click handler
 * and builds the tool's option panels, HUD groups and context menu. Setting IsEnabled drives a
 * fixed sequence: enable or disable the handler, switch the dimension UI commands, drop face and
 * edge selections, set the snap depth and attach or detach the active-window listener. Cancel
 * requests go to the base and the handler in a set order. The sketch container type and the layout
 * flags come from the super sketch context, the active datum's children and the checked state of
 * the "CreateLayout" UI command. A static mesh fit tolerance is shared by all instances and is
 * edited through a HUD numeric input that pushes its value to the active window's mesh section
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base class for the sketch tools, providing common functionality.
    /// </summary>
    public abstract class SketchTool : DynamicGridSketchTool, ICustomSortSelectionPostFilter, IToolGuide,
        IHasToolOptions, IContextMenu, IHasExpandedHudViewModelInfo
    {
        /// <summary>
        /// The handler stays null until SetHandler runs, so until then the cancel and enable paths
        /// skip it.
        /// </summary>
        protected SketchTool(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Edit the <see cref="handler"/>
        /// </summary>
        /// <remarks>
        /// Only those tools that use a <see cref="ICancelClickInteractionHandler"/> should call this method.
        /// They should call this method before returning from <see cref="IHasSectionMode.GetInitialMode"/>
        /// </remarks>
        protected void SetHandler(ICancelClickInteractionHandler handler)
        {
            // 'EnableHandler()' is typically called from IsEnabled.set, which happens just before GetInitialMode
            // So we disable the handler first, then change it, then re-enable it
            if (IsEnabled)
                EnableHandler(false);
            // While the tool is disabled, only the reference is stored; the next time IsEnabled is
            // set to true, whichever handler is stored at that point is enabled.
            this.handler = handler;
            if (IsEnabled)
                EnableHandler(true);
        }


        /// <summary>
        /// Each path through the loop body returns, so it runs exactly one pass. The base is asked
        /// first, then the handler, and the base is asked again only when the handler declined and
        /// no mouse operation is in progress.
        /// </summary>
        public override bool CancelInteraction()
        {
            while (true)
            {
                if (base.CancelInteraction())
                    return true;

                // With no handler, the result is false as soon as the first base attempt declines.
                if (handler != null)
                {
                    if (handler.CancelInteraction())
                        return true;

                    if (handler.MouseOperation == MouseOperation.None && base.CancelInteraction())
                    {
                        // Allow a double-cancel after the mouse was released
                        // (such as leaving a constraint voronoi region after the two-click process has completed)
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Mode cancels run in the opposite order to interaction cancels: the handler gets the
        /// first chance, then the base; true means one of them consumed the request.
        /// </summary>
        public override bool CancelMode()
        {
            if (handler != null && handler.CancelMode())
                return true;

            if (base.CancelMode())
                return true;

            return false;
        }

        /// <summary>
        /// Assigned through SetHandler and may be null; SketchHandler exposes it only when it is
        /// that concrete type.
        /// </summary>
        protected ICancelClickInteractionHandler handler;


        /// <summary>
        /// Called when enabling or disabling the tool.
        /// </summary>
        protected virtual void EnableHandler(bool enable)
        {
            // A tool with no handler treats enabling and disabling as a no-op.
            if (handler == null)
                return;

            // Passes the stored handler and the same flag to the two-argument overload.
            EnableHandler(handler, enable);
        }

        protected virtual void InitializeCommands(bool enabled)
        {
            SketchDimensionHelper.InitializeUICommands(enabled);
        }

        protected void InitializeSketchDimensionToolGuideButtons(IToolGuideDialog dialog)
        {
            // With no window, the dimension tool-guide buttons are set up as if in ThreeD mode.
            SketchDimensionHelper.InitializeToolGuideButtons(dialog, Window == null ? SectionMode.ThreeD : Window.SectionMode);
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                // Returning early on an unchanged value keeps the event subscription balanced:
                // adding WindowChanged twice would make it run twice per window change.
                if (value == IsEnabled)
                    return;

                // The base flag changes first, and the steps below then follow the new value.
                base.IsEnabled = value;

                EnableHandler(value);
                InitializeCommands(value);
                // Only enabling clears face and edge selections and sets the snap visited depth;
                // disabling leaves both untouched.
                if (value)
                    CleanupInitialSelection();
                if (value)
                    Window.SetSnapManagerVisitedDepth(3);

                // The event is static, so while the tool is enabled it holds a reference to this
                // instance; disabling removes it.
                if (value)
                    InteractionWindow.ActiveWindowChanged += WindowChanged;
                else
                    InteractionWindow.ActiveWindowChanged -= WindowChanged;
            }
        }

        public static void EnableSuperSketch()
        {
            // Sets a process-wide license flag that CreateLayout and SketchType read; nothing in
            // this class clears it again.
            License.Instance.IsSuperSketcherEnabled = true;
        }

        #region ToolGuide support

        public event EventHandler Reset;

        public void ResetToolGuide()
        {
            // With no subscribers, resetting does nothing.
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        /// <summary>
        /// Set up elements of the dialog that were declared in the .tgd file.
        /// You must do the creation/configuration in two methods like this because (i) we need
        /// an instance to create the event handlers and (ii) we need the handlers to be connected
        /// before we initialize.
        /// </summary>
        public virtual void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
        }

        public bool Locked
        {
            get { return false; }
        }

        #endregion

        #region IHasOptionsPanel Members

        private void WindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            // Refreshes the UI commands on idle only when the tool is active, owns an options
            // panel, the window really changed and no template is loading.
            if (IsActive && optionsPanel != null && e.WindowChanged && !DocManager.Instance.LoadingTemplate)
                UICommands.UICommandManager.Instance.DoOnIdle(true, false);
        }

        /// <summary>
        /// Created by InitializeToolOptions with enable true, and disposed and cleared by it with
        /// enable false.
        /// </summary>
        protected BaseSketchToolOptionsPanel optionsPanel;

        protected virtual BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        {
            // The last argument is the negation of AreConstraintsSupported, so a subclass that
            // reports no constraint support passes true.
            return new BaseSketchToolOptionsPanel(panel, handler, true, !AreConstraintsSupported);
        }

        protected SketchHandler SketchHandler
        {
            get
            {
                // Returns null when no handler is set or the handler is some other type.
                return handler as SketchHandler;
            }
        }

        /// <summary>
        /// Always null here; the tool's panel object lives in the optionsPanel field instead.
        /// </summary>
        public UserControl OptionsPanel => null;

        public virtual string OptionsPanelName
        {
            get
            {
                return Properties.Resources.SnapOptionsGroup;
            }
        }

        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged(EventArgs e)
        {
            if (PanelChanged != null)
                PanelChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Precedence: with super sketch enabled, the context flag decides; otherwise the checked
        /// state of the "CreateLayout" command; otherwise the base value, which may be null.
        /// </summary>
        public override bool? CreateLayout
        {
            get
            {
                if (License.Instance.IsSuperSketcherEnabled)
                    return Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout;

                UICommand createLayout = UICommands.UICommandHelper.GetValidatedUICommand("CreateLayout");
                if (createLayout != null)
                {
                    // The updaters run before Checked is read, so the returned state reflects the
                    // current conditions rather than a stale one.
                    createLayout.OnUpdate(null, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());
                    return createLayout.Checked;
                }

                return base.CreateLayout;
            }
        }

        public override SketchCurveContainerType SketchType
        {
            get
            {
                // While sheet metal or auto-extrude-in-section applies, only Drafting or Normal
                // can result, and Normal is returned directly instead of the base type.
                if (Session.ApplicationContext.SuperSketchContext.ShouldCreateSheetMetalSketch ||
                    Session.ApplicationContext.SuperSketchContext.ShouldAutoExtrudeInSectionHappen)
                {
                    var createLayout = UICommands.UICommandHelper.GetValidatedUICommand("CreateLayout");

                    if (createLayout != null)
                    {
                        createLayout.OnUpdate(null, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());

                        if (createLayout.Checked)
                        {
                            DCMProviderManager.Instance.WriteDebugLine("Found container type to be drafting with sheet metal active");
                            return SketchCurveContainerType.Drafting;
                        }
                    }

                    DCMProviderManager.Instance.WriteDebugLine("Found container type to be normal with sheet metal active");
                    return SketchCurveContainerType.Normal;
                }

                if (Window.ActiveDatum != null)
                {
                    // The first child sketch that adds layout curves makes the container Drafting;
                    // other container kinds are ignored.
                    foreach (ISketchCurveContainer container in Window.ActiveDatum.GetChildren<ISketchCurveContainer>())
                    {
                        var curve = container as ISketch;
                        if (curve != null && curve.AddLayoutCurves)
                            return SketchCurveContainerType.Drafting;
                    }
                }

                if (License.Instance.IsSuperSketcherEnabled)
                {
                    // Example: super sketch on, 3D sketch off, not a drawing window, force state
                    // off → DCMAndDrafting when the context wants a layout, and DCM otherwise.
                    // With 3D sketch on, only the layout case returns (Drafting); otherwise
                    // control falls through to the command check.
                    if (DCMProviderManager.Instance.ThreeDSketchEnabled == false && !(Window is IDrawingWindow) && !DCMProviderManager.IsForceSuperSketchStateOn())
                    {
                        if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout)
                        {
                            DCMProviderManager.Instance.WriteDebugLine("Found container type to be DCM + drafting");
                            return SketchCurveContainerType.DCMAndDrafting;
                        }
                        else
                        {
                            DCMProviderManager.Instance.WriteDebugLine("Found container type to be DCM");
                            return SketchCurveContainerType.DCM;
                        }
                    }
                    else
                    {
                        if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout)
                        {
                            DCMProviderManager.Instance.WriteDebugLine("Found container type to be drafting");
                            return SketchCurveContainerType.Drafting;
                        }
                    }
                }

                // The same "CreateLayout" command check as in the sheet-metal branch, refreshed
                // before it is read.
                var createLayoCommand = UICommands.UICommandHelper.GetValidatedUICommand("CreateLayout");
                if (createLayoCommand != null)
                {
                    createLayoCommand.OnUpdate(null, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());

                    if (createLayoCommand.Checked)
                    {
                        DCMProviderManager.Instance.WriteDebugLine("Found container type to be drafting");
                        return SketchCurveContainerType.Drafting;
                    }
                }

                DCMProviderManager.Instance.WriteDebugLine("Found container type to be normal");
                // The final fallback defers to the base type.
                return base.SketchType;
            }
        }

        public override bool CreateViewOnlyCurves
        {
            get
            {
                // Checked is read as it stands, with no OnUpdate call first.
                UICommand createViewOnly = UICommands.UICommandHelper.GetValidatedUICommand("CreateViewOnlyCurves");
                if (createViewOnly != null)
                {
                    return createViewOnly.Checked;
                }
                return base.CreateViewOnlyCurves;
            }
        }

        /// <summary>
        /// Maps a world point into the sketch plane's frame and formats the local x and y in the
        /// context's units to four decimals; z is dropped. Example: if the local point is (0.0125,
        /// -0.5) and the conversion leaves values unchanged, the result is "x=0.0125  y=-0.5000",
        /// with two spaces between the parts.
        /// </summary>
        public static string GetCoordinatesStatusLabel(Point3D? point, IInteractionContext context)
        {
            Geometry.IPlane plane = context.SketchingPlane;
            // A missing point or a missing sketching plane gives an empty label.
            if (point == null || plane == null)
                return String.Empty;

            Point3D local;
            double x, y;
            try
            {
                // The inverse of the plane-to-frame transform takes world coordinates into
                // plane-local ones.
                local = Matrix.CreateTransformToFrame(plane.Frame).Inverse * point.Value;
                x = Length.ConvertTo(local.X, context.Units);
                y = Length.ConvertTo(local.Y, context.Units);
                if (double.IsInfinity(x) || double.IsInfinity(y))
                    return String.Empty;
            }
            catch (ArithmeticException)
            {
                // Any ArithmeticException from the inversion or the unit conversion yields an
                // empty label instead of propagating.
                return String.Empty;
            }

            return String.Format("x={0}  y={1}", x.ToString("0.0000"), y.ToString("0.0000"));
        }

        // This property controls whether a click in a multitouch environment will , when the tool is finally invoked, perform the action on what was clicked
        // i.e. if you press and hold then release when over the background, then a sketch will be created
        // if you press and hold then release over geometry you can apply a constraint
        // in order for this to work sketch tool has to answer 'false' to this question
        public override bool MultiTouchHoldToActivate
        {
            get
            {
                return false;
            }
        }

        // IContextMenu methods
        public virtual void MenuOpening(MenuEventArgs e)
        {
            // Right-click menus get the shared sketch menu items for this window.
            SketchPopupHelper.AddSketchMenuItems(Window, e, true);
        }

        #region IHasToolOptions Members

        public virtual void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                // The tool passes itself as the IHasIsActive argument and is linked back on the
                // panel.
                this.optionsPanel = CreateOptionsPanel(optionsPanel, this);
                this.optionsPanel.SketchTool = this;
            }
            else
            {
                if (this.optionsPanel != null)
                {
                    // The back-link is cleared before disposal, and the field is then nulled, so
                    // WindowChanged stops acting for this tool.
                    this.optionsPanel.SketchTool = null;
                    this.optionsPanel.Dispose();
                    this.optionsPanel = null;
                }
            }
        }

        public virtual string CommandName
        {
            get
            {
                return "SrSketchToolsGroup";
            }
        }

        public virtual string ToolState
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual IList<UICommand> GestureHints
        {
            get
            {
                // Returns a shared empty list instead of allocating one per call.
                return EmptyList<UICommand>.Default;
            }
        }

        #endregion

        #region IHasExpandedHudViewModelInfo Members

        /// <summary>
        /// A plain stored flag; nothing in this class reads it.
        /// </summary>
        public bool IsExpanded { get; set; }

 
        public virtual void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                // One group is created even when GetSpecificOptions yields nothing, as it does by
                // default, which leaves the group empty.
                IDynamicToolOptionsPanelGroup hudGroup = extended.CreateGroup(true);
                foreach (string command in GetSpecificOptions())
                {
                    hudGroup.SubItems.Add(hudGroup.CreateButton(command, OptionButtonStyle.GroupButton));
                }
            }
        }

        public virtual void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                // The group is kept so UpdateHudPanel can later show or hide it.
                expandedOptions = expandedOptionsPanel.CreateGroup(true);
                PopulateCommonExpandedOptions(expandedOptions, enable);
            }
        }
        protected virtual bool AreConstraintsSupported
        {
            get
            {
                // A false value hides the dynamic-constraints HUD button and changes the last
                // argument of the options panel.
                return true;
            }
        }

        protected void PopulateCommonExpandedOptions(IDynamicToolOptionsPanelGroup expandedOptions, bool enable)
        {
            // A ConstraintTool gets no common expanded options when IsDisco is set, whichever way
            // enable is passed.
            if (this is ConstraintTool && ApplicationHelper.Instance.IsDisco)
            {
                return;
            }
            if (enable)
            {
                // this is only the case in the Sketch...Edit tool
                if (AreConstraintsSupported)
                {
                    expandedOptions.SubItems.Add(expandedOptions.CreateButton("AdvSkEnableDynamicConstraints", OptionButtonStyle.GroupButton));
                }
                // Button order: dynamic constraints (when supported), grid snap, angle snap, then
                // the mesh options.
                expandedOptions.SubItems.Add(expandedOptions.CreateButton("SnapGridOnOff", OptionButtonStyle.GroupButton));
                expandedOptions.SubItems.Add(expandedOptions.CreateButton("SnapAngleOnOff", OptionButtonStyle.GroupButton));

                IPart part = CurrentPartHelper.GetCurrentPart(Window);
                // The mesh fit controls appear only when the current part has at least one mesh.
                if (part != null && part.Meshes.Count > 0)
                {
                    expandedOptions.SubItems.Add(expandedOptions.CreateButton("MeshSectionEnableFitCurves", OptionButtonStyle.GroupButton));

                    hudMeshFitCurvesToleranceSlider = expandedOptions.CreateTextInput(expandedOptions.SubItems, OptionValueType.Double, () => Properties.Resources.MeshFitCurvesToleranceLabel, this);
                    hudMeshFitCurvesToleranceSlider.Hint = Properties.Resources.MeshFitCurvesToleranceHint;

                    // The input accepts values from 1 to 20; its starting value comes from
                    // toleranceValue, which was seeded from MeshFitTolerance when this instance
                    // was built.
                    hudMeshFitCurvesToleranceSlider.MinimumValue = 1;
                    hudMeshFitCurvesToleranceSlider.MaximumValue = 20;

                    hudMeshFitCurvesToleranceSlider.ValueChanged += tolerance_ValueChanged;
                    toleranceValue.TransferValue(this, hudMeshFitCurvesToleranceSlider, true);

                    expandedOptions.SubItems.Add(expandedOptions.CreateButton("MeshSectionFitCurvesAutoMerge", OptionButtonStyle.GroupButton));

                    // Shows or hides the new slider at once, based on the window's fit-curves
                    // setting.
                    UpdateHudControls();
                }
            }
            else
            {
                // The disable path only detaches the value handler; the slider and group fields
                // keep their references.
                if (hudMeshFitCurvesToleranceSlider != null)
                    hudMeshFitCurvesToleranceSlider.ValueChanged -= tolerance_ValueChanged;
            }
        }

        public virtual void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        #endregion

        /// <summary>
        /// Orders selection hits so that midpoint curve points come before sketch curves. Example:
        /// a midpoint and a curve compare as -1, the same pair reversed gives 1, and any other pair
        /// (two curves, two midpoints) gives 0.
        /// </summary>
        private class SketchToolSelectionMidpointsInFrontComparer : IComparer<SelectionHit>
        {
            private SketchToolSelectionMidpointsInFrontComparer()
            { }

            public static SketchToolSelectionMidpointsInFrontComparer Instance => Singleton<SketchToolSelectionMidpointsInFrontComparer>.Instance;

            public int Compare(SelectionHit a, SelectionHit b)
            {
                ICurvePoint pt = a.Target as ICurvePoint;
                if (pt is object && pt.Evaluation is MidPoint && b.Target is ISketchCurve)
                    return -1;

                pt = b.Target as ICurvePoint;
                if (pt is object && pt.Evaluation is MidPoint && a.Target is ISketchCurve)
                    return 1;

                return 0;
            }

        }

        public virtual bool TryGetComparer(out IComparer<SelectionHit> comparer)
        {
            // The custom order applies only while Shift is held; otherwise the caller gets no
            // comparer.
            if (ModifierKeyHelper.IsPressed(Keys.Shift))
            {
                comparer = SketchToolSelectionMidpointsInFrontComparer.Instance;
                return true;
            }
            comparer = null;
            return false;
        }

        #region Mesh helpers

        private const int defaultSliderValue = 10;

        /// <summary>
        /// Shared by every sketch tool instance; null until first set, in which case the getter
        /// returns 10.
        /// </summary>
        private static double? tolerance;
        public static double MeshFitTolerance
        {
            get
            {
                return tolerance ?? defaultSliderValue;
            }
            set
            {
                // Values equal within Accuracy.EqualLengths are ignored. Example: with 10 stored,
                // setting 10.0000000001 leaves it unchanged if that difference is within the
                // length accuracy.
                if (tolerance.HasValue && Accuracy.EqualLengths(tolerance.Value, value))
                    return;

                tolerance = value;
            }
        }

        private IDynamicToolOptionsPanelGroup expandedOptions;
        private INumericInputOption hudMeshFitCurvesToleranceSlider;
        /// <summary>
        /// Reads MeshFitTolerance when the instance is built, so the first tool sees 10 and later
        /// tools see whatever value was last stored.
        /// </summary>
        private readonly TextInputPersistentToolOption toleranceValue = new TextInputPersistentToolOption(
            "MeshSectionFitCurvesTolerance", MeshFitTolerance, true);

        private void tolerance_ValueChanged(object sender, EventArgs e)
        {
            // The sender must be an INumericInputOption, or the cast throws.
            INumericInputOption numericInput = (INumericInputOption) sender;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // Without an active window the change is dropped, and neither the persisted option nor
            // the static tolerance is updated.
            if (window == null)
                return;

            toleranceValue.TransferValue(this, hudMeshFitCurvesToleranceSlider, false);
            MeshFitTolerance = numericInput.Value;
            // The manager receives the value truncated to an int (7.9 becomes 7) together with its
            // current auto-merge setting unchanged; a full scene update then redraws with the new
            // fit.
            window.MeshSectionManager.UpdateFitTolerance((int)numericInput.Value, window.MeshSectionManager.FitAutoMerge);
            window.UpdateScenes(UpdateSceneType.FullUpdate, true, true);
        }

        protected virtual IEnumerable<string> GetSpecificOptions()
        {
            // Yields nothing by default; subclasses return command names that
            // InitializeExtendedOptions turns into group buttons.
            yield break;
        }

        protected void OverrideLabel(string commandName, string newLabel)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(commandName);
            // An unknown command name is ignored; otherwise the label is changed on the command
            // object the manager returns.
            if (command == null)
                return;
            command.Text = newLabel;
        }
        
        public void UpdateHudControls()
        {
            if (hudMeshFitCurvesToleranceSlider == null)
                return;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            bool enable = window.MeshSectionManager.EnableFitCurves;
            // Enabled and Visible always follow the same fit-curves flag.
            hudMeshFitCurvesToleranceSlider.Enabled = hudMeshFitCurvesToleranceSlider.Visible = enable;
        }

        #endregion

        public void UpdateHudPanel(SectionMode sectionMode, SelectionToolMode selectionToolMode)
        {
            if (expandedOptions == null)
                return;

            // Despite its name, this flag only excludes SelectComponents.
            bool notSelectNotPosition = selectionToolMode != SelectionToolMode.SelectComponents;

            // Example: Sketch mode with any other selection mode shows the group, while ThreeD or
            // SelectComponents hides it.
            expandedOptions.Visible = sectionMode != SectionMode.ThreeD && notSelectNotPosition;
        }

        protected virtual bool Is3DSketchingTool
        {
            get
            {
                // When true, ThreeD is added to SupportedModes and GetInitialMode gets its
                // 3D-specific handling.
                return false;
            }
        }

        /// <summary>
        /// Update the supported modes to include AutoExtrude.
        /// </summary>
        public override SectionMode SupportedModes
        {
            get
            {
                // Sketch is always included. Example: with auto-extrude on and a non-3D tool the
                // result is Sketch | Section; a 3D tool with auto-extrude off gives Sketch |
                // ThreeD.
                SectionMode supportedModes = SectionMode.Sketch;
                if (UserSettings.Default.EnableAutoExtrude)
                    supportedModes |= SectionMode.Section;
                if (Is3DSketchingTool)
                    supportedModes |= SectionMode.ThreeD;
                return supportedModes;
            }
        }

        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            // A 3D tool starts in ThreeD while 3D sketching is enabled. Otherwise a request for
            // ThreeD, or for Section when Section is unsupported, is turned into Sketch before
            // auto-extrude is even checked.
            if (Is3DSketchingTool)
            {
                if (DCMProviderManager.Instance.ThreeDSketchEnabled)
                {
                    DCMProviderManager.Instance.WriteDebugLine("Three D sketch mode is active");
                    return SectionMode.ThreeD;
                }
                else if (sectionMode == SectionMode.ThreeD || (sectionMode == SectionMode.Section && (SupportedModes & SectionMode.Section) != SectionMode.Section))
                {
                    return SectionMode.Sketch;
                }
            }

            if (!UserSettings.Default.EnableAutoExtrude)
                return base.GetInitialMode(sectionMode, changeInfo);

            // A requested mode that is fully contained in the supported flags is kept as it is.
            if ((SupportedModes & sectionMode) == sectionMode)
                return sectionMode;

            // Candidates are tried in the order Sketch, ThreeD, Section; since this class's
            // SupportedModes always contains Sketch, the loop stops at Sketch unless a subclass
            // drops it.
            foreach (SectionMode mode in Walk.Over(SectionMode.Sketch, SectionMode.ThreeD, SectionMode.Section))
            {
                if ((SupportedModes & mode) == mode)
                    return mode;
            }

            return SectionMode.ThreeD;
        }

        public virtual void CleanupInitialSelection()
        {
            // Fix SPCL-51: after creating a sketch on a surface and then starting a new one, the second 
            // sketch plane isn't snapped-to, because it's limited solely to the currently selected face
            var selection = ((IHasSelection)CurrentContext).Selection;
            if (selection.Count > 0)
            {
                // Faces and edges are removed while every other kind of selected item is kept; the
                // selection is replaced with a new list even when nothing was filtered out, and an
                // empty selection is left alone.
                var filtered = Walk.Filter(selection, eval => !(eval is INominalFace || eval is INominalEdge));
                ((IHasSelection)CurrentContext).Selection = new List<IEvaluation>(filtered);
            }
        }
    }
}
