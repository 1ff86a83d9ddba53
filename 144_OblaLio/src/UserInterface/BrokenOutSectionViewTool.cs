/*
 * Window tool that adds a broken-out section to a drawing view. A workflow manager handles picking
 * the attachment point and view, and a spline handler sketches the boundary. StartSplineSketching
 * and StopSplineSketching hand mouse input between the two and add or remove the EndSpline
 * command. A finished spline is validated, projected onto the view's annotation plane, and passed
 * together with the picked origin, view and depth to AddBrokenOutSectionCommand. The depth lives
 * in the options panel's depth group while that group exists and otherwise in a static field, and
 * it is kept in step with a selected broken-out boundary handle in both directions.
 */
using System;
using System.Windows.Forms;
using Properties = OblaLio.Properties;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.SessionCore;
using OblaLio.Commands;
using UpdatedEventArgs = OblaLio.SessionCore.UpdatedEventArgs;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents the <b>Broken Out Section View</b> tool.
    /// </summary>
    public class BrokenOutSectionViewTool : WindowTool, ICustomSelection, IHasToolOptions, OblaLio.IContextMenu, ICustomRender, ICustomCursor, IHasToolHints
    {
        /// <summary>
        /// Created on first use by NormalWorkflowManager, so code should go through that property
        /// rather than this field.
        /// </summary>
        BrokenOutSectionViewWorkflowManager workflowManager;
        /// <summary>
        /// Created on first use by the SplineHandler property.
        /// </summary>
        SplineHandler splineHandler;
        string scaleText;
        BrokenOutDepthGroup depthGroup;
        BrokenOutSketchTypeGroup sketchTypeGroup;
        /// <summary>
        /// Static, so it is shared by every instance of the tool. It keeps the last depth after the
        /// depth group has been disposed, and InitializeToolOptions restores that depth into a
        /// newly created group.
        /// </summary>
        static double depth;

        /// <summary>
        /// A hint appears only while the normal workflow manager is the active interaction handler,
        /// not during spline sketching, and only in its initial or sketch state. Both of those
        /// states show the same prompt.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                if (this.InteractionHandler != NormalWorkflowManager)
                {
                    return String.Empty;
                }

                BrokenOutSectionViewWorkflowManager manager = this.NormalWorkflowManager;
                if (manager == null)
                {
                    return String.Empty;
                }

                if (manager.CurrentState is BrokenOutSectionViewToolInitialState)
                {
                    return Properties.Resources.BrokenOutSectionPickAttachmentPointAndSketch;
                }

                if (manager.CurrentState is BrokenOutSectionViewToolSketchState)
                {
                    return Properties.Resources.BrokenOutSectionPickAttachmentPointAndSketch;
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Reads the live panel value while the depth group exists and the stored static depth
        /// otherwise.
        /// </summary>
        public double Depth
        {
            get
            {
                if (depthGroup != null)
                {
                    return depthGroup.DepthInput.Value;
                }
                return depth;
            }
        }

        #region IHasToolOptions Implementation
        public UserControl OptionsPanel
        {
            get { throw new NotImplementedException(); }
        }

        public string OptionsPanelName
        {
            get { return Properties.Resources.BrokenOutSection; }
        }

        public event EventHandler PanelChanged;
        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null) PanelChanged(this, EventArgs.Empty);
        }
        #endregion IHasToolOptions Implementation

        /// <summary>
        /// SketchCircle and SketchSpline are set as an exclusive pair by the two sketch-type panel
        /// commands.
        /// </summary>
        readonly BrokenOutSectionToolOptions options = new BrokenOutSectionToolOptions();

        public BrokenOutSectionViewTool(IInteractionWindow window)
            : base(window)
        { }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.DoNotApply; }
        }

        public string ScaleText
        {
            get { return scaleText; }
            set { scaleText = value; }
        }

        public BrokenOutSectionViewWorkflowManager NormalWorkflowManager
        {
            get
            {
                if (workflowManager == null)
                {
                    workflowManager = new BrokenOutSectionViewWorkflowManager(Window, this);
                }
                return workflowManager;
            }
        }

        /// <summary>
        /// The handler is built once, using the sheet plane of whatever context is current on first
        /// access. If that context is not a drawing-sheet context, the plane is null, and later
        /// context changes do not rebuild the handler.
        /// </summary>
        public SplineHandler SplineHandler
        {
            get
            {
                if (splineHandler == null)
                {
                    // Get the current Annotation plane.
                    OblaLio.Drawing.IDrawingSheetContext annotationContext = this.CurrentContext as OblaLio.Drawing.IDrawingSheetContext;
                    IPlane annotationPlane = null;
                    if (annotationContext != null)
                    {
                        annotationPlane = annotationContext.Sheet.Plane;
                    }

                    splineHandler = new SplineHandler(this.Window, false, false, annotationPlane);
                }
                return splineHandler;
            }
        }

        /// <summary>
        /// Runs before the spline is accepted, so an invalid sketch can be rejected and a closed
        /// candidate curve prepared.
        /// </summary>
        void splineHandler_SplineToBeCreated(object sender, EventArgs e)
        {
            SplineSketchEventArgs splineEvents = e as SplineSketchEventArgs;
            if (splineEvents == null)
            {
                return;
            }

            // Check the spline is valid.
            CheckSplineIsValid(splineEvents);
        }

        /// <summary>
        /// Turns a finished spline into a broken-out section. The candidate prepared by
        /// CheckSplineIsValid is projected onto the view plane and stored as the single clipping
        /// curve. Sketching then stops, the command runs if both origins are known, and the
        /// workflow returns to its initial state. If the plane or the projection is missing, the
        /// method returns early without leaving sketch mode.
        /// </summary>
        void splineHandler_SplineCreated(object sender, EventArgs e)
        {
            SplineSketchEventArgs splineEvents = e as SplineSketchEventArgs;
            if (splineEvents == null)
            {
                return;
            }

            BrokenOutSectionViewWorkflowManager brokenOutSectionViewWorkflowManager = this.NormalWorkflowManager;
            if(brokenOutSectionViewWorkflowManager == null)
            {
                return;
            }

            // Get the view plane.
            IPlane annotationPlane = brokenOutSectionViewWorkflowManager.TryGetAnnotationPlane();
            if (annotationPlane == null)
            {
                return;
            }

            // Project the geometry on the view plane.
            Geometry.ITrimmedCurve projectedGeometry = Modeler.ProjectionHelper.ProjectTrimmedCurve(splineEvents.ModifiedCandidate, annotationPlane);
            if (projectedGeometry == null)
            {
                return;
            }

            // Use the projected spline as clipping curve.
            brokenOutSectionViewWorkflowManager.ClippingCurves = new Geometry.ITrimmedCurve[]{projectedGeometry};

            // Finish spline sketching.
            this.StopSplineSketching();
            
            // Add Broken Out Section.
            if ((splineEvents.ModifiedCandidate != null) && 
                brokenOutSectionViewWorkflowManager.DerivedPointOriginInModelSpace != null)
            {
                // PointOriginInModelSpace is nullable, and its Value is a required argument, so
                // the command is built only when both it and the derived origin exist.
                if (brokenOutSectionViewWorkflowManager.PointOriginInModelSpace != null)
                {
                    AddBrokenOutSectionCommand command = new AddBrokenOutSectionCommand(this.Window,
                    brokenOutSectionViewWorkflowManager.ClippingCurves,
                    brokenOutSectionViewWorkflowManager.PointOriginInModelSpace.Value, // Required.
                    brokenOutSectionViewWorkflowManager.SelectedDrawingView, // Required.
                    brokenOutSectionViewWorkflowManager.DerivedPointOriginInModelSpace,
                    this.Depth);
                    // The depth passed in comes from the Depth property, meaning the panel value
                    // or the stored static value.
                    Session.Current.ExecuteCommand(command);

                    // Tries to select the new section's boundary handle, so that Current_Updated
                    // and depth edits act on it right away.
                    BrokenOutSectionViewToolSketchState.TrySelectBrokenOutHandle(this.Window, this.CurrentContext, command);
                }
            }

            // Runs whether or not a section was added, so the next click starts a new pick.
            brokenOutSectionViewWorkflowManager.MoveToState(new BrokenOutSectionViewToolInitialState(this.Window));
        }

        /// <summary>
        /// Marks the sketch valid or invalid and, on success, replaces the candidate with a closed
        /// trimmed curve. A curve is rejected if it cannot be built, crosses itself, or fails the
        /// clipping-profile check.
        /// </summary>
        static void CheckSplineIsValid(SplineSketchEventArgs splineEvents)
        {
            // Enforce 3 points to be able to display growing arc in Uxf.
            if (splineEvents.Vertices.Count == 2)
            {
                splineEvents.IsValid = true;
                return;
            }

            // Close spline loop.
            if (splineEvents.Vertices[0] != splineEvents.Vertices[splineEvents.Vertices.Count - 1])
            {
                // Closes the loop by repeating the first vertex. For example, vertices A, B, C
                // become A, B, C, A; if the last vertex already equals the first, nothing is
                // added.
                splineEvents.Vertices.Add(splineEvents.Vertices[0]);
            }
            // The spline is built from the closed vertex list, so the self-intersection test
            // covers the closing segment too.
            ISpline splineCurve = SplineHandler.GetSplineCurve(splineEvents.Vertices, null, null);
            // Could not create spline curve.
            if ((splineCurve == null) || (splineCurve.FindSelfIntersections(splineCurve.GetInterval()).Count > 0))
            {
                splineEvents.IsValid = false;
                return;
            }
            ITrimmedCurve trimmedCurve = TrimmedCurve.Create(splineCurve);
            if (trimmedCurve == null)
            {
                splineEvents.IsValid = false;
                return;
            }

            // The profile check is made in the XY plane, not in the annotation plane used later
            // for projection.
            if (!ClippingHelper.IsValidClippingProfile(Plane.PlaneXY, new ITrimmedCurve[] { trimmedCurve }))
            {
                splineEvents.IsValid = false;
                return;
            }

            // A new trimmed curve is built from the same spline; SplineCreated later projects this
            // candidate onto the view plane.
            splineEvents.ModifiedCandidate = TrimmedCurve.Create(splineCurve);
        }

        /// <summary>
        /// Registers EndSpline, then disables the workflow manager before enabling the spline
        /// handler, so mouse input reaches only the spline handler while sketching.
        /// </summary>
        public void StartSplineSketching()
        {
            // Add command handlers for spline sketching.
            UICommandHelper.SetCommandHandlers("EndSpline",
                new UICommandEventHandler(endSplineCommand_Execute),
                new EventHandler(endSplineCommand_Update),
                true);

            // Enable / disable handlers.
            this.EnableHandler(this.NormalWorkflowManager, false);
            this.EnableHandler(this.SplineHandler, true);
        }

        /// <summary>
        /// Reverses StartSplineSketching: removes EndSpline and gives mouse input back to the
        /// workflow manager.
        /// </summary>
        public void StopSplineSketching()
        {
            // Remove command handlers for spline sketching.
            UICommandHelper.SetCommandHandlers("EndSpline",
                new UICommandEventHandler(endSplineCommand_Execute),
                new EventHandler(endSplineCommand_Update),
                false);

            // Enable / disable handlers.
            this.EnableHandler(this.SplineHandler, false);
            this.EnableHandler(this.NormalWorkflowManager, true);
        }

        /// <summary>
        /// EndSpline is enabled only while the tool is active, the spline handler is enabled, and
        /// IsClicked is set. In the other cases the command's Enabled state is left as it was.
        /// </summary>
        void endSplineCommand_Update(object sender, EventArgs e)
        {
            // Check WindowTool is active.
            if (!this.IsActive)
            {
                return;
            }

            // Check InteractionHandler is active.
            if (!this.SplineHandler.IsEnabled)
            {
                return;
            }

            // Enable end spline command for last two vertices.
            ((UICommand)sender).Enabled = this.SplineHandler.IsClicked;
        }

        /// <summary>
        /// Ends the sketch through the handler's AbortMouseOperation, and only while this tool and
        /// its spline handler are active.
        /// </summary>
        void endSplineCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Check WindowTool is active.
            if (!this.IsActive)
            {
                return;
            }

            // Check InteractionHandler is active.
            if (!this.SplineHandler.IsEnabled)
            {
                return;
            }

            // Abort spline sketching.
            this.SplineHandler.AbortMouseOperation();
        }

        /// <summary>
        /// Setting the current value again does nothing, which prevents duplicate event
        /// subscriptions. Enabling subscribes to the depth group, so InitializeToolOptions must
        /// have created that group first. Disabling unsubscribes, removes the panel commands, and
        /// disposes and clears both option groups.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                if (value == this.IsEnabled)
                    return;

                if (value)
                {
                    depthGroup.ValueChanged += depthGroup_ValueChanged;
                }

                base.IsEnabled = value;

                if (value)
                {
                    this.SplineHandler.SplineCreated += splineHandler_SplineCreated;
                    this.SplineHandler.SplineToBeCreated += splineHandler_SplineToBeCreated;
                    this.SplineHandler.SplineSketchingAborted += this.SplineHandler_SplineSketchingAborted;
                }
                else
                {
                    this.SplineHandler.SplineCreated -= splineHandler_SplineCreated;
                    this.SplineHandler.SplineToBeCreated -= splineHandler_SplineToBeCreated;
                    this.SplineHandler.SplineSketchingAborted -= this.SplineHandler_SplineSketchingAborted;
                }
                
                this.EnableHandler(this.NormalWorkflowManager, value);
                if (!value)
                {
                    // Removes the sketch-type panel command handlers before the groups they belong
                    // to are disposed.
                    this.InitializeToolOptions(this.NormalWorkflowManager, false);
                    sketchTypeGroup.Dispose();
                    sketchTypeGroup = null;

                    depthGroup.ValueChanged -= depthGroup_ValueChanged;
                    depthGroup.Dispose();
                    depthGroup = null;
                }

                if (value)
                {
                    // While enabled, the tool follows session updates so the depth box can mirror
                    // a selected boundary handle.
                    Session.Current.Updated += Current_Updated;
                }
                else
                {
                    Session.Current.Updated -= Current_Updated;
                }
            }
        }

        /// <summary>
        /// After any session update, copies the depth of the single selected broken-out boundary
        /// handle into the depth box. Nothing is copied when there is no window, no depth group, no
        /// single selection, or the selection is not such a handle.
        /// </summary>
        void Current_Updated(object sender, SessionCore.UpdatedEventArgs e)
        {
            IInteractionWindow window = this.Window;
            if (window == null)
            {
                return;
            }

            if (depthGroup == null)
            {
                return;
            }

            IRootContext rootContext = window.RootContext;
            if (rootContext == null)
            {
                return;
            }

            IEvaluation selection = rootContext.SingleSelection;
            if (selection == null)
            {
                return;
            }

            IBrokenOutBoundaryHandle handle = selection as IBrokenOutBoundaryHandle;
            if (handle == null)
            {
                return;
            }

            double v = handle.Depth;
            this.depthGroup.DepthInput.SetValue(v);
        }

        /// <summary>
        /// Stores the new depth in the static field first, so the next section uses it even when
        /// nothing is selected. If a broken-out boundary handle is selected, its depth is then
        /// changed inside a session command named by ChangeSectionDepthString.
        /// </summary>
        void depthGroup_ValueChanged(object sender, EventArgs e)
        {
            double value = this.depthGroup.DepthInput.Value;
            BrokenOutSectionViewTool.depth = value;

            IInteractionWindow window = this.Window;
            if (window == null)
            {
                return;
            }

            if (depthGroup == null)
            {
                return;
            }

            IRootContext rootContext = window.RootContext;
            if (rootContext == null)
            {
                return;
            }

            IEvaluation selection = rootContext.SingleSelection;
            if (selection == null)
            {
                return;
            }

            IBrokenOutBoundaryHandle handle = selection as IBrokenOutBoundaryHandle;
            if (handle == null)
            {
                return;
            }

            string commandText = BrokenOutBoundaryHandlePropertiesProxy.ChangeSectionDepthString;
            Session.Current.ExecuteCommand(commandText, delegate()
            {
                handle.Depth = value;
            });
        }

        /// <summary>
        /// Adds or removes the handlers for both sketch-type commands together, depending on add.
        /// </summary>
        private void SetPanelCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("BrokenOutSectionToolCreateCircleSketch",
                new UICommandEventHandler(ExecuteCreateCircleSketch),
                new EventHandler(UpdateCreateCircleSketch),
                add);
            UICommandHelper.SetCommandHandlers("BrokenOutSectionToolCreateSplineSketch",
                new UICommandEventHandler(ExecuteCreateSplineSketch),
                new EventHandler(UpdateCreateSplineSketch),
                add);
        }

        /// <summary>
        /// Enabling also pushes the stored static depth into the newly created depth group.
        /// </summary>
        private void InitializeToolOptions(BrokenOutSectionViewWorkflowManager manager, bool enable)
        {
            this.SetPanelCommandHandlers(enable);
            if (enable)
            {
                depthGroup.DepthInput.SetValue(depth);
            }
        }

        /// <summary>
        /// After an aborted sketch, input goes back to the workflow manager, which restarts from
        /// its initial state.
        /// </summary>
        private void SplineHandler_SplineSketchingAborted(object sender, EventArgs e)
        {
            SplineSketchEventArgs eventArgs = e as SplineSketchEventArgs;
            if (eventArgs == null)
            {
                return;
            }

            this.StopSplineSketching();
            this.NormalWorkflowManager.MoveToState(new BrokenOutSectionViewToolInitialState(this.Window));
        }

        public BrokenOutSectionToolOptions Options
        {
            get { return options; }
        }

        public override bool UndoCancelsInteraction
        {
            get { return false; }
        }

        /// <summary>
        /// Selects circle sketching and clears the spline option, so at most one sketch type is
        /// set.
        /// </summary>
        private void ExecuteCreateCircleSketch(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.Options.SketchCircle = true;
            this.Options.SketchSpline = false;
        }

        /// <summary>
        /// The command's checked state mirrors Options.SketchCircle while the tool is active.
        /// </summary>
        private void UpdateCreateCircleSketch(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = this.Options.SketchCircle;
        }

        /// <summary>
        /// Selects spline sketching and clears the circle option.
        /// </summary>
        private void ExecuteCreateSplineSketch(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.Options.SketchCircle = false;
            this.Options.SketchSpline = true;
        }

        private void UpdateCreateSplineSketch(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = this.Options.SketchSpline;
        }

        /// <summary>
        /// The tool can start only when the active window shows a sheet that is neither deleted nor
        /// empty.
        /// </summary>
        public static bool CanBeInvoked
        {
            get
            {
                Drawing.IDrawingSheet window = Drawing.DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
                if (window == null || window.IsDeleted)
                {
                    return false;
                }
                return !Drawing.DrawingSheetHelper.IsEmptySheet(window);
            }
        }

        /// <summary>
        /// Escape is passed to the workflow manager; the result is false when the manager does not
        /// handle it.
        /// </summary>
        public override bool CancelInteraction()
        {
            return this.NormalWorkflowManager != null && this.NormalWorkflowManager.ProcessEscape();
        }

        /// <summary>
        /// Body selection follows the manager, window selection is always refused, and mouse-over
        /// and selection are allowed unless the manager forbids preselection. Any other selection
        /// type returns null.
        /// </summary>
        bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            switch (customSelectionType)
            {
                case CustomSelectionType.Body:
                    return this.NormalWorkflowManager != null && this.NormalWorkflowManager.AllowBodySelection;
                case CustomSelectionType.Window:
                    return false;
                case CustomSelectionType.Mouseover:
                    if (this.NormalWorkflowManager != null && !this.NormalWorkflowManager.AllowPreselection)
                        return false;
                    return true;
                case CustomSelectionType.Selection:
                    if (this.NormalWorkflowManager != null && !this.NormalWorkflowManager.AllowPreselection)
                        return false;
                    return true;
                default:
                    return null;
            }
        }

        /// <summary>
        /// While the spline handler is enabled, EndSpline and a separator are inserted at the top
        /// of the context menu.
        /// </summary>
        public void MenuOpening(MenuEventArgs e)
        {
            int menuIndex = 0;
            if (!this.SplineHandler.IsEnabled)
            {
                return;
            }

            e.InsertMenuItem(menuIndex++, "EndSpline");
            e.InsertMenuSeparator(menuIndex++);
        }

        /// <summary>
        /// Draws the attachment-point sprite at the picked origin only while an origin exists and
        /// the workflow manager is disabled, that is, during spline sketching. The method always
        /// returns true.
        /// </summary>
        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (this.NormalWorkflowManager.Origin.HasValue)
            {
                if (!this.NormalWorkflowManager.IsEnabled)
                {
                    SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DetailViewAttachmentPoint.png",
                        this.NormalWorkflowManager.Origin.Value);
                }
            }

            return true;
        }

        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                return this.NormalWorkflowManager.Cursor;
            }
        }

        /// <summary>
        /// Called with the tool's options panel. Enabling creates both option groups and then the
        /// private overload registers the panel commands and loads the stored depth. Disabling only
        /// clears the two references.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.sketchTypeGroup = new BrokenOutSketchTypeGroup(optionsPanel, this.NormalWorkflowManager);
                this.depthGroup = new BrokenOutDepthGroup(optionsPanel, this.NormalWorkflowManager);
                this.InitializeToolOptions(NormalWorkflowManager, true);
            }
            else
            {
                this.sketchTypeGroup = null;
                this.depthGroup = null;
                return;
            }
        }
    }
}
