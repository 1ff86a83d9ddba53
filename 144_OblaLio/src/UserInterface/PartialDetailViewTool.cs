/*
 * Implements a drawing-sheet tool that sketches a clipping profile and turns it into either a
 * detailed view or a partial view of an existing drawing view. Input normally goes to a lazily
 * created PartialDetailViewWorkflowManager. Spline sketching hands input to a SplineHandler for a
 * while; its events validate the profile, project it onto the annotation plane and store it as the
 * manager's clipping curves before the tool changes state or runs ConvertToPartialViewCommand. The
 * IsEnabled setter registers the options-panel UI command handlers and the spline event
 * subscriptions, and the options object holds the chosen view type and sketch shape. Static
 * helpers decide which picked geometry can anchor a view and build a model-space anchor point from
 * it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.UserInterface;
using OblaLio.Properties;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// The Partial Detail Tool.   Allows
	/// for the creation and interaction with the 
	/// PartialDetailViewWorkflowManager.
	/// </summary>
	public class PartialDetailViewTool : WindowTool, ICustomSelection, IHasToolOptions, IContextMenu, ICustomRender, ICustomCursor, IHasToolHints
	{
		#region Fields

		/// <summary>
		/// Created on the first read of NormalWorkflowManager and kept for the tool's lifetime; the
		/// rest of the class reaches it through that property.
		/// </summary>
		private PartialDetailViewWorkflowManager workflowManager;
		/// <summary>
		/// Created on the first read of SplineHandler; its sheet plane is fixed at that moment.
		/// </summary>
		private SplineHandler splineHandler;
		/// <summary>
		/// Static, so the first tool instance creates the panel and every later instance shares it,
		/// along with the scale combo handlers attached to it.
		/// </summary>
		private static PartialDetailToolOptionsPanel optionsPanel;
	    /// <summary>
	    /// Per-instance options read by the hint, the spline flow and the UI command handlers.
	    /// </summary>
	    private readonly PartialDetailToolOptions options = new PartialDetailToolOptions();
        private string scaleText;
		/// <summary>
		/// Passed unchanged to OptionsPanelHelper.ExecuteSetValueCommand with every scale entry.
		/// </summary>
		private readonly Flag disableScaleCommandExecute = false;
		/// <summary>
		/// Cursor caches shared by all instances, each filled on the first read of its property.
		/// </summary>
		private static ColorCursor thumbTackCursor;
		private static ColorCursor sketchCircleCursor;
		private static ColorCursor sketchRectangleCursor;
		private static ColorCursor sketchSplineCursor;

		#endregion

		public PartialDetailViewTool(IInteractionWindow window)
			: base(window)
		{
			if (optionsPanel == null)
			{
				optionsPanel = new PartialDetailToolOptionsPanel();
			}
		}

		#region IHasToolHints Members

		string IHasToolHints.Hint
		{
			get
			{
				// No hint is shown unless the workflow manager is the current interaction handler.
				// Reading NormalWorkflowManager here creates the manager if needed.
				if (InteractionHandler != NormalWorkflowManager)
					return String.Empty;

				PartialDetailViewWorkflowManager workflowManager = NormalWorkflowManager;

				if (workflowManager == null)
				{
					return String.Empty;
				}
				// In the initial and sketch states the hint depends on the view type. With
				// CreateDetailView the user is also told to place the view; otherwise the hint
				// covers only picking and sketching.
				if (workflowManager.CurrentState is PartialDetailViewToolInitialState || workflowManager.CurrentState is PartialDetailViewToolSketchState)
				{
					if (options.CreateDetailView)
					{
						return Resources.PartialDetailToolPickAttachmentPointSketchAndPlace;
					}
					return Resources.PartialDetailToolPickAttachmentPointSketch;
				}

				if (workflowManager.CurrentState is PartialDetailViewToolPlaceDetailedViewState)
				{
					return Resources.PartialDetailToolPickAttachmentPointSketchAndPlace;
				}

				return String.Empty;
			}
		}

        #endregion

        #region Properties

        /// <summary>
        /// Each cursor is loaded once from an embedded .cur resource of the executing assembly, and
        /// the cached instance is returned after that.
        /// </summary>
        public static ColorCursor ThumbTackCursor
		{
			get
			{
				Assembly myResources = Assembly.GetExecutingAssembly();
				if (thumbTackCursor == null)
				{
					thumbTackCursor = new ColorCursor(myResources, "OblaLio.Resources.DetailViewToolAttachCursor.cur");
				}

				return thumbTackCursor;
			}
		}

		public static ColorCursor SketchCircleCursor
		{
			get
			{
				Assembly myResources = Assembly.GetExecutingAssembly();
				if (sketchCircleCursor == null)
				{
					sketchCircleCursor = new ColorCursor(myResources, "OblaLio.Resources.DetailViewToolSketchCircleCursor.cur");
				}
				return sketchCircleCursor;
			}
		}

		public static ColorCursor SketchRectangleCursor
		{
			get
			{
				Assembly myResources = Assembly.GetExecutingAssembly();
				if (sketchRectangleCursor == null)
				{
					sketchRectangleCursor = new ColorCursor(myResources, "OblaLio.Resources.DetailViewToolSketchRectangleCursor.cur");
				}
				return sketchRectangleCursor;
			}
		}

		public static ColorCursor SketchSplineCursor
		{
			get
			{
				Assembly myResources = Assembly.GetExecutingAssembly();
				if (sketchSplineCursor == null)
				{
					sketchSplineCursor = new ColorCursor(myResources, "OblaLio.Resources.DetailViewToolSketchSplineCursor.cur");
				}
				return sketchSplineCursor;
			}
		}

		public override ToolSectionRequirement SectionRequirement => ToolSectionRequirement.None;

        /// <summary>
        /// Returns the scale value.
        /// </summary>
        public string ScaleText
		{
			// Scale kept as raw text; scaleCommand_Execute hands it to ExecuteSetValueCommand
			// without parsing it here.
			get
			{
				return scaleText;
			}
			set
			{
				scaleText = value;
			}
		}

		/// <summary>
		/// The Partial Detail Tool's WorkflowManager
		/// </summary>
		public PartialDetailViewWorkflowManager NormalWorkflowManager
		{
			get
			{
				// Created on the first read with this window and tool, so the getter never returns
				// null.
				if (workflowManager == null)
				{
					workflowManager = new PartialDetailViewWorkflowManager(this.Window, this);
				}
                return workflowManager;
			}
		}

		/// <summary>
		/// The tool's internal SplineHandler
		/// </summary>
		public SplineHandler SplineHandler
		{
			get
			{
				if (splineHandler == null)
				{
					// The plane comes from the current context only when that context is a drawing
					// sheet context; otherwise the handler gets a null plane. Because the handler
					// is cached, a later context change does not update it.
					OblaLio.Drawing.IDrawingSheetContext context = this.CurrentContext as IDrawingSheetContext;
					IPlane contextPlane = null;

					if (context != null)
					{
						contextPlane = context.Sheet.Plane;
					}

					splineHandler = new SplineHandler(Window, false, false, contextPlane);
				}

				return splineHandler;
			}
		}
		#endregion

		#region Methods

		#region Spline Sketching

		/// <summary>
		/// Runs before the spline handler commits a sketch. Only SplineSketchEventArgs are
		/// validated; anything else passes untouched.
		/// </summary>
		private void splineHandler_SplineToBeCreated(object sender, EventArgs e)
		{

			SplineSketchEventArgs splineEvents = e as SplineSketchEventArgs;
			if (splineEvents == null)
			{
				return;
			}

			CheckSplineIsValid(splineEvents);
		}

		private void splineHandler_SplineCreated(object sender, EventArgs e)
		{
			SplineSketchEventArgs splineEvents = e as SplineSketchEventArgs;
			if (splineEvents == null)
			{
				return;
			}

			PartialDetailViewWorkflowManager workflowManager = NormalWorkflowManager;
			if (workflowManager == null)
			{
				return;
			}

			// With no annotation plane the sketch is dropped and spline sketching stays active,
			// since StopSplineSketching is not reached.
			IPlane annotationPlane = workflowManager.TryGetAnnotationPlane();
			if (annotationPlane == null)
			{
				return;
			}

			// The candidate curve is projected onto the annotation plane; a null projection also
			// returns without leaving sketching.
			ITrimmedCurve curveOnPlane = ProjectionHelper.ProjectTrimmedCurve(splineEvents.ModifiedCandidate, annotationPlane);

			if (curveOnPlane == null)
			{
				return;
			}

			// Replaces any earlier clipping curves with this single profile.
			workflowManager.ClippingCurves = new[] { curveOnPlane };

			// Stopping here gives input back to the workflow manager before its state changes.
			StopSplineSketching();

            // Detailed views continue in the placement state, while partial views are converted
            // right here.
            if (this.Options.CreateDetailView)
            {
				workflowManager.MoveToState(new PartialDetailViewToolPlaceDetailedViewState(this.Window));
            }
            else
            {
                // The partial-view conversion needs the candidate curve, a derived origin and a
                // model-space origin. If any of them is missing, the tool returns to the initial
                // state without creating anything.
                if (splineEvents.ModifiedCandidate != null && workflowManager.DerivedPointOriginInModelSpace != null)
                {
					if (workflowManager.PointOriginInModelSpace.HasValue)
					{
						ConvertToPartialViewCommand.Execute(
							this.Window,
							workflowManager.ClippingCurves,
							workflowManager.PointOriginInModelSpace.Value,
							workflowManager.SelectedDrawingView,
							workflowManager.DerivedPointOriginInModelSpace);
					}
                }

                workflowManager.MoveToState(new PartialDetailViewToolInitialState(Window));
            }
		}

		/// <summary>
		/// A two-vertex sketch is accepted at once, without being closed or checked further.
		/// </summary>
		private static void CheckSplineIsValid(SplineSketchEventArgs splineEvents)
		{
			if (splineEvents.Vertices.Count == 2)
			{
				splineEvents.IsValid = true;
				return;
			}

			// Longer sketches are closed by appending the first vertex when the last one differs;
			// for example A, B, C becomes A, B, C, A, while an already closed list is left as is.
			if(splineEvents.Vertices[0] != splineEvents.Vertices[splineEvents.Vertices.Count - 1])
			{
				splineEvents.Vertices.Add(splineEvents.Vertices[0]);
			}

			ISpline spline = SplineHandler.GetSplineCurve(splineEvents.Vertices, null, null);
			// Rejected when no spline can be built or when the spline crosses itself anywhere on
			// its interval.
			if (spline == null || spline.FindSelfIntersections(spline.GetInterval()).Count > 0)
			{
				splineEvents.IsValid = false;
				return;
			}

			ITrimmedCurve newCurve = TrimmedCurve.Create(spline);
			if (newCurve == null)
			{
				splineEvents.IsValid = false;
				return;
			}

			// The profile test runs in the XY plane on the curve before projection.
			if (!ClippingHelper.IsValidClippingProfile(Plane.PlaneXY, new[] { newCurve }))
			{
				splineEvents.IsValid = false;
				return;
			}

			// On success a second trimmed curve is stored as ModifiedCandidate, and IsValid keeps
			// the value it came in with.
			splineEvents.ModifiedCandidate = TrimmedCurve.Create(spline);
		}

		/// <summary>
		/// Registers the EndSpline command handlers and moves input from the workflow manager to
		/// the spline handler. StopSplineSketching reverses both steps in the opposite order.
		/// </summary>
		public void StartSplineSketching()
		{
			UICommandHelper.SetCommandHandlers("EndSpline", endSplineCommand_Execute, endSplineCommand_Update, true);
			EnableHandler(NormalWorkflowManager, false);
			EnableHandler(this.SplineHandler, true);
		}

		public void StopSplineSketching()
		{
			UICommandHelper.SetCommandHandlers("EndSpline", endSplineCommand_Execute, endSplineCommand_Update, false);
			EnableHandler(this.SplineHandler, false);
			EnableHandler(NormalWorkflowManager, true);
		}

		/// <summary>
		/// EndSpline is enabled only while the tool is active, the spline handler is enabled and
		/// the handler reports IsClicked. Otherwise the command's state is left unchanged.
		/// </summary>
		private void endSplineCommand_Update(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			if (!this.SplineHandler.IsEnabled)
				return;
			UICommand command = (UICommand)sender;
			command.Enabled = this.SplineHandler.IsClicked;
		}

		private void endSplineCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			if (!this.SplineHandler.IsEnabled)
				return;
			// EndSpline ends the sketch by aborting the spline handler's mouse operation.
			this.SplineHandler.AbortMouseOperation();
		}
		#endregion

		/// <summary>
		/// Validation function called before the command is started
		/// </summary>
		public static bool CanBeInvoked
		{
			// Needs a sheet in the active window that exists, is not deleted and is not empty.
			get
			{
				IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
				if (sheet == null || sheet.IsDeleted)
					return false;
				if (DrawingSheetHelper.IsEmptySheet(sheet))
					return false;
				
				return true;
			}
		}

		/// <summary>
		/// Called when the user hits the "escape" key
		/// </summary>
		public override bool CancelInteraction()
		{
			// Escape counts as handled only when the workflow manager's ProcessEscape returns
			// true.
			if (NormalWorkflowManager == null || !NormalWorkflowManager.ProcessEscape())
				return false;

			return true;
		}
		#endregion

		#region IEnableable Members

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// Skipping unchanged values keeps the spline events from being subscribed twice,
				// which would run each handler twice per event.
				if (value == IsEnabled) return;
				// UI command handlers are set before the base flag changes. The first enable also
				// creates SplineHandler, which fixes its sheet plane from the context at that
				// time.
				this.InitializeUICommands(value);
				base.IsEnabled = value;
				if (value)
				{
					this.SplineHandler.SplineCreated += splineHandler_SplineCreated;
					this.SplineHandler.SplineToBeCreated += splineHandler_SplineToBeCreated;
					this.SplineHandler.SplineSketchingAborted += SplineHandler_SplineSketchingAborted;

				}
				else
				{
					this.SplineHandler.SplineCreated -= splineHandler_SplineCreated;
					this.SplineHandler.SplineToBeCreated -= splineHandler_SplineToBeCreated;
					this.SplineHandler.SplineSketchingAborted -= SplineHandler_SplineSketchingAborted;
				}
				// The workflow manager is enabled or disabled last, in step with the tool.
				EnableHandler(NormalWorkflowManager, value);
			}
		}

		#endregion

		#region Implement ISplineSketchHandler

		private void SplineHandler_SplineSketchingAborted(object sender, EventArgs e)
		{
			// Ignores abort events that are not SplineSketchEventArgs. Otherwise it leaves
			// sketching and puts the workflow back in its initial state.
			if (!(e is SplineSketchEventArgs))
				return;
			StopSplineSketching();
			NormalWorkflowManager.MoveToState(new PartialDetailViewToolInitialState(Window));
		}

		#endregion Implement ISplineSketchHandler

		#region Implement IHasToolOptions

		public PartialDetailToolOptions Options => options;

        /// <summary>
        /// Registers the handlers of the view type, sketch shape and scale commands, or unregisters
        /// them when enable is false, then attaches key and focus handlers to the shared scale
        /// combo.
        /// </summary>
        public void InitializeUICommands(bool enable)
		{
			UICommandHelper.SetCommandHandlers("DetailToolViewTypeDetailed", ExecuteCreateDetailView, UpdateCreateDetailView, enable);
			UICommandHelper.SetCommandHandlers("DetailToolViewTypePartial", ExecuteCreatePartialView, UpdateCreatePartialView, enable);

			UICommandHelper.SetCommandHandlers("DetailToolCreateRectangleSketch", ExecuteCreateRectangleSketch, UpdateCreateRectangleSketch, enable);
			UICommandHelper.SetCommandHandlers("DetailToolCreateCircleSketch", ExecuteCreateCircleSketch, UpdateCreateCircleSketch, enable);
			UICommandHelper.SetCommandHandlers("DetailToolCreateSplineSketch", ExecuteCreateSplineSketch, UpdateCreateSplineSketch, enable);

			UICommandHelper.SetCommandHandlers(PartialDetailToolOptionsPanel.ScaleGroupCommandInstance, ExecuteScaleGroup, UpdateScaleGroup, enable);
			UICommandHelper.SetCommandHandlers(PartialDetailToolOptionsPanel.ScaleComboBoxCommandInstance, scaleCommand_Execute, UpdateScaleValue, ScaleValue_ComponentAdded, enable);

			this.AttachHandlersToScaleCombo();
		}

		public override bool UndoCancelsInteraction => false;

		private void ExecuteScaleGroup(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;

		}

		private void UpdateScaleGroup(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
		}

		/// <summary>
		/// The three overloads lead to one method: combo box key and focus events pass the box as
		/// sender, and UI command events pass e.Component. A sender that is not an IComponent
		/// becomes null.
		/// </summary>
		private void scaleCommand_Execute(object sender, EventArgs e)
		{
			scaleCommand_Execute(sender as System.ComponentModel.IComponent);
		}

		private void scaleCommand_Execute(object sender, UICommandEventArgs e)
		{
			scaleCommand_Execute(e.Component);
		}

		private void scaleCommand_Execute(System.ComponentModel.IComponent sender)
		{
			OptionsPanelHelper.ExecuteSetValueCommand<SetPartialDetailViewToolScaleCommand>(this, sender, this.ScaleText, disableScaleCommandExecute);
		}

		private void UpdateScaleValue(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
            // The scale is editable only while the Detailed view type command is checked.
            UICommand command = sender as UICommand;

            bool detailViewIsActivated = (OblaLio.UICommands.UICommandManager.Instance.GetUICommand("DetailToolViewTypeDetailed").Checked);

            if (detailViewIsActivated)
                command.Enabled = true;
            else
                command.Enabled = false;
        }

		private void AttachHandlersToScaleCombo()
		{
			OptionsPanelHelper.AttachKeypressHandlersToOptionsPanelComboBox(optionsPanel.ScaleComboBoxItem, scaleCommandComboBoxEx_KeyPress, scaleCommandComboBoxEx_LostFocus);
		}

		private void scaleCommandComboBoxEx_LostFocus(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			scaleCommand_Execute(sender, e);
		}

		private void ScaleValue_ComponentAdded(object sender, UICommandEventArgs e)
		{
			OptionsPanelHelper.AttachKeypressHandlersToOptionsPanelComboBoxWhenAdded(e.Component, scaleCommandComboBoxEx_KeyPress);
		}

		private void scaleCommandComboBoxEx_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only Enter commits the typed scale; other keys just edit the text.
			if (e.KeyChar != '\r')
				return;
			scaleCommand_Execute(sender, e);
		}

      

		private void ExecuteCreateDetailView(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			UICommand detailViewCommand = sender as UICommand;
			UICommand partialViewCommand = OblaLio.UICommands.UICommandManager.Instance.GetUICommand("DetailToolViewTypePartial");

			// Both options and both check marks are flipped together, so the two view types act as
			// a toggle. For example, with Detailed on, clicking Detailed switches to Partial; this
			// keeps exactly one option true when exactly one was true before.
			this.Options.CreateDetailView = !this.Options.CreateDetailView;
            this.Options.CreatePartialView = !this.Options.CreatePartialView;

            detailViewCommand.Checked = !detailViewCommand.Checked;
			partialViewCommand.Checked = !partialViewCommand.Checked;
		}

		private void UpdateCreateDetailView(object sender, EventArgs e)
		{
			if (!IsActive)
				return;

			UICommand menu = sender as UICommand;
			// Each update sets the check mark from the option again, so the menu follows the
			// stored option.
			menu.Checked = this.Options.CreateDetailView;
		}

		private void ExecuteCreatePartialView(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			UICommand partialViewCommand = sender as UICommand;
			UICommand detailViewCommand = OblaLio.UICommands.UICommandManager.Instance.GetUICommand("DetailToolViewTypeDetailed");

            // Same toggle as ExecuteCreateDetailView, so clicking either command swaps the view
            // type.
            this.Options.CreatePartialView = !this.Options.CreatePartialView;
            this.Options.CreateDetailView = !this.Options.CreateDetailView;

            partialViewCommand.Checked = !partialViewCommand.Checked;
			detailViewCommand.Checked = !detailViewCommand.Checked;
			
		}

		private void UpdateCreatePartialView(object sender, EventArgs e)
		{
			if (!IsActive)
				return;

			UICommand menu = sender as UICommand;
			menu.Checked = this.Options.CreatePartialView;
		}

		private void ExecuteCreateRectangleSketch(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;

			// The three sketch shapes work as a radio group: each execute handler sets its own
			// option and clears the other two.
			this.Options.SketchCircle = false;
			this.Options.SketchSpline = false;
			this.Options.SketchRectangle = true;
		}

		private void UpdateCreateRectangleSketch(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			UICommand menu = sender as UICommand;
			menu.Checked = this.Options.SketchRectangle;
		}

		private void ExecuteCreateCircleSketch(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;

			this.Options.SketchCircle = true;
			this.Options.SketchSpline = false;
			this.Options.SketchRectangle = false;
		}

		private void UpdateCreateCircleSketch(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			UICommand menu = sender as UICommand;
			menu.Checked = this.Options.SketchCircle;
		}

		private void ExecuteCreateSplineSketch(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;

			this.Options.SketchCircle = false;
			this.Options.SketchSpline = true;
			this.Options.SketchRectangle = false;
		}

		private void UpdateCreateSplineSketch(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			UICommand menu = sender as UICommand;
			menu.Checked = this.Options.SketchSpline;
		}

        #region ICustomSelection Members
        // These methods are used to modify the set up selection filters, which are like mini callbacks
        // that allow the tool itself to commandeer any selection functionality desired
        bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
		{
			// Body selection follows the workflow manager and model-space selection is always
			// refused. Preselection and sketch selection both follow the manager's
			// AllowPreselection, and any other type returns null.
			switch (customSelectionType)
			{
				case CustomSelectionType.Body:
					bool is3dBodySelectionAllowed = (NormalWorkflowManager != null)
													? NormalWorkflowManager.AllowBodySelection
													: false;
					return is3dBodySelectionAllowed;
				case CustomSelectionType.ModelSpace:
					return false;
				case CustomSelectionType.Preselection:
					return (NormalWorkflowManager != null && !NormalWorkflowManager.AllowPreselection) ? false : true;
				case CustomSelectionType.Sketch:
					return (NormalWorkflowManager != null && !NormalWorkflowManager.AllowPreselection) ? false : true;
			}

			return null;
		}

        #endregion

        #region IHasToolOptions Members

        UserControl IHasToolOptions.OptionsPanel => optionsPanel;

        string IHasToolOptions.OptionsPanelName => Resources.DetailViewToolOptions;

        #endregion

        public event EventHandler PanelChanged;
		protected virtual void OnPanelChanged()
		{
			if (this.PanelChanged != null)
			{
				this.PanelChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Faces and segments in a drawing view can anchor the view, and datum axes can only when
		/// brokenOut is true. Null input, or geometry that belongs to no view, is refused.
		/// </summary>
		public static bool IsValidForAnchorPoint(IEvaluation eval, bool brokenOut)
		{
			if (eval == null)
			{
				return false;
			}

			IDrawingView view = eval.TryGetView();
			if (view == null)
			{
				return false;
			}

			if (eval is IDesignFace)
			{
				return true;
			}

			if (eval is ISegment)
			{
				return true;
			}

			if (brokenOut && eval is IDatumAxis)
			{
				return true;
			}

			return false;
		}

		public static bool TryCreateDrawingViewAnchorPoint(bool allowDatumAxes, bool passThroughStandardComponent, IEvaluation evaluation, Point3D? point, out IDerivedPointGeometry derivedPoint, out Point3D modelSpaceResult)
		{
			// Outputs are reset first, so every false return leaves the origin and a null derived
			// point.
			modelSpaceResult = Point3D.Origin;
			derivedPoint = null;
			if (evaluation == null)
			{
				return false;
			}

			// Once converted, the evaluation must have a model space, or the call fails.
			IEvaluation componentProxy = evaluation.ConvertToModelSpace();
			if (componentProxy.GetModelSpace() == null)
			{
				return false;
			}

			IDrawingView view = evaluation.TryGetView();
			if (view == null)
			{
				return false;
			}

			// When passing through a standard component, the proxy is replaced by its occurrence
			// in the drawing's standard component for the view's root part master. If no such
			// component exists, the call fails.
			if (passThroughStandardComponent)
			{
				if (componentProxy == null)
				{
					return false;
				}

				IStandardComponent standardComponent;
				if (!view.GetParent<IDrawing>().TryGetStandardComponent(view.RootPartMaster, out standardComponent))
				{
					return false;
				}

				componentProxy = standardComponent.GetOccurrence<IEvaluation>(componentProxy);
			}

			if (!point.HasValue)
			{
				return false;
			}

			// The picked point is moved from view space into model space, and every success
			// returns this model point.
			Point3D point3 = view.TransformToModel * point.Value;

			// Faces are tried first, then segments, then datum axes. The first derived point that
			// can be created wins, and a failed creation falls through to the next check.
			if (componentProxy is IDesignFace && point.HasValue)
			{
				PointOnFace pof = PointOnFace.TryCreate(componentProxy as IDesignFace, point3);
				if (pof != null)
				{
					derivedPoint = pof;
					modelSpaceResult = point3;
					return true;
				}
			}

			if (componentProxy is ISegment && point.HasValue)
			{
				PointOnSegment pos = PointOnSegment.TryCreate(componentProxy as ISegment, point3);
				if (pos != null)
				{
					derivedPoint = pos;
					modelSpaceResult = point3;
					return true;
				}
			}

			// A datum axis can be used only when allowed and backed by a nominal face whose axis
			// geometry exists; the point is then built along that axis with Plane.PlaneXY.
			if (allowDatumAxes && componentProxy is IDatumAxis)
			{
				IDatumAxis datumAxis = componentProxy as IDatumAxis;

				if (datumAxis != null)
				{
					var face = datumAxis.Evaluation as INominalFace;

					if (face != null)
					{
						var geometry = AxisOfGeometric.TryCreate(face);

						if (geometry != null)
						{
							PointAlongTrimmedCurve detail = PointAlongTrimmedCurve.TryCreate(face.Context, geometry, Plane.PlaneXY, point3);

							if (detail != null)
							{
								derivedPoint = detail;
								modelSpaceResult = point3;
								return true;
							}
						}
					}
				}

			}
			return false;
		}

		#region ' IContextMenu Implementation '
		public void MenuOpening(MenuEventArgs e)
		{
            int index = 0;

            // The menu changes only while the spline handler is enabled: EndSpline goes at the
            // top, followed by a separator. Reading SplineHandler creates the handler if it does
            // not exist yet.
            if (!this.SplineHandler.IsEnabled)
                return;

            e.InsertMenuItem(index++, "EndSpline");
            e.InsertMenuSeparator(index++);
        }
        #endregion

        #region ICustomRender Members

        /// <summary>
        /// Draws the attachment-point sprite at the manager's origin only when an origin exists and
        /// the manager is disabled, and always returns true.
        /// </summary>
        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
		{
            // only render the thumb tack when we're not defining positions
			if (NormalWorkflowManager.Origin.HasValue && !NormalWorkflowManager.IsEnabled)
			{
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DetailViewAttachmentPoint.png", NormalWorkflowManager.Origin.Value);
			}

            return true;
		}

		#endregion

		#region ICustomCursor Members

		public Cursor Cursor => NormalWorkflowManager.Cursor;

		#endregion

		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
		}

        #endregion
    }
}
