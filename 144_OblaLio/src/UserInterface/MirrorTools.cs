/*
 * Defines four sketch tools. The symmetric constraint tool works as a two-state selection machine.
 * It cancels every window selection change and routes each pick through IsValid into either the
 * axis slot or a set of entities. Once it holds an axis and two entities, ApplyMirror runs the
 * symmetric constraint command. Enabling that tool subscribes its event handlers and pushes it as
 * a selection post filter, and disabling undoes both. The other tools delete a constraint through
 * its preselected tip, remove constraints with a section-mode fallback, and build autoconstraint
 * option panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.Drawing;
using OblaLio.Properties;
using OblaLio.UserInterface;
using Image = System.Drawing.Image;
using OblaLio.Structure;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Selection runs in two steps: one anchor (the axis) and two targets. The axis stays set after
	/// a constraint is made, so further pairs can be mirrored about the same axis without picking
	/// it again.
	/// </summary>
	internal class SymmetricConstraintTool : Tool, IHasToolHints, ISelectionPostFilter, ICustomCursor, IDynamicCursor, ISketchCurveTool, IHasToolOptions
	{
		public SymmetricConstraintTool(IInteractionWindow window)
			: base(window)
		{
			// Defaults to on; it is toggled by the SymmetricEnds command and passed straight to
			// the constraint command in ApplyMirror.
			SymmetricEnds = true;

			this.AnchorSelectionSteps = 1;
			this.TargetSelectionSteps = 2;
			this.ActiveSelectionState = CursorSelectionState.Anchor;   
		}

		protected override void SetupHandles()
		{}

		#region Cursor

		public Cursor Cursor
		{
			get 
			{
				// The cursors are only used while curves are being picked. The anchor cursor shows
				// while exactly one entity is held, and the target cursor shows with zero or two.
				if (State == SymmetryState.SelectingCurvesForSymmetry)
				{
					// Both cursors are static, so they are loaded from the embedded resources once
					// and shared by every instance of the tool.
					if (_symmetricAnchorCursor == null)
					{
						_symmetricAnchorCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(), "OblaLio.Resources.AdvSkConSymmetricAnchor.cur");
					}
					if (_symmetricTargetCursor == null)
					{
						_symmetricTargetCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(), "OblaLio.Resources.AdvSkConSymmetricTarget.cur");
					}
					if (mirrorObjects.Count == 1)
					{
						return _symmetricAnchorCursor.Cursor;
					}
					else
					{
						return _symmetricTargetCursor.Cursor;
					}
				}
				return Cursors.Default; 			
			}
		}

		#endregion
		#region ISketchCurveToolSelection

		public CursorSelectionState ActiveSelectionState 
		{ get; private set; }

		public bool AnchorSelected { get; private set; }
		public bool AnchorSelectionValid { get; private set; }
		public int AnchorSelectionCount { get; private set; }
		public int AnchorSelectionSteps { get; private set; }

		public bool TargetSelected { get; private set; }
		public bool TargetSelectionValid { get; private set; }
		public int TargetSelectionCount { get; private set; }
		public int TargetSelectionSteps { get; private set; }
		#endregion

		#region ICursorToolSelection

		/// <summary>
		/// Builds a new list on each read: the collected entities first, then the axis appended
		/// last whatever its value.
		/// </summary>
		public List<IEvaluation> CurrentEvaluations 
		{
			get 
			{
				List<IEvaluation> evaluations = new List<IEvaluation>();
				evaluations.AddRange(mirrorObjects.ToList());
				evaluations.Add(axisOfSymmetry);
				return evaluations;
			}
		}

		/// <summary>
		/// Set by ApplyMirror to the first entity, the second entity and the axis, in that order;
		/// ResetCursor sets it back to null.
		/// </summary>
		public List<IEvaluation> LastEvaluations { get; private set; } 
		
		public bool CompletedState { get; private set;}

		public void ResetCursor()
		{
			this.LastEvaluations = null;
			this.CompletedState = false;
		}

		#endregion

		/// <summary>
		/// Setting the current value again does nothing, so the side effects below run only on a
		/// real change.
		/// </summary>
		public SymmetryState State
		{
			get { return this.state; }
			set
			{
				if (this.state == value)
					return;
				this.state = value;
				// Entering curve selection discards any entities picked so far. Any other state
				// switches back to the anchor step, which counts as selected only while the axis
				// exists and is not deleted.
				if (value == SymmetryState.SelectingCurvesForSymmetry)
				{
					this.ActiveSelectionState = CursorSelectionState.Target;
					this.TargetSelected = false;                
					this.mirrorObjects.Clear();
				}
				else
				{
					this.ActiveSelectionState = CursorSelectionState.Anchor;
					this.AnchorSelected = this.axisOfSymmetry != null && !axisOfSymmetry.IsDeleted;
				}
			}
		}

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				// The equality guard keeps the event handlers and the post filter from being
				// attached twice or detached when they were never attached.
				if (value == this.IsEnabled)
					return;

				base.IsEnabled = value;
				if (value)
				{
					base.Window.PreselectionChanged += this.PreselectionChanged;
					base.Window.SelectionChanging += this.SelectionChanging;
				}
				else
				{
					base.Window.PreselectionChanged -= this.PreselectionChanged;
					base.Window.SelectionChanging -= this.SelectionChanging;
				}

				// On disable, the mirror datum display is cleared and redrawn before its datum
				// list and the collected entities are emptied.
				if (!value)
				{
                    this.Window.MirrorDatumDisplay.ClearMirrorFaces();
                    this.Window.UpdateScenes();
                    this.Window.MirrorDatumDisplay.MirrorDatums.Clear();
					this.mirrorObjects.Clear();
				}
				this.InitializeToolGuideCommands(value);

				// Push and pop are paired with the enable flag, so the filter stack stays balanced
				// across enable and disable.
				if (value)
				{
					this.Window.PushSelectionPostFilter(this, true);
				}
				else
				{
					this.Window.PopSelectionPostFilter(this, true);
				}
			}
		}

		public override ToolSectionRequirement SectionRequirement
		{
			get { return ToolSectionRequirement.Required; }
		}

        /// <summary>
        /// With no axis, only the base result is reported. Otherwise, the tool drops the axis and
        /// entities and reports the cancel as handled, whatever the base returned.
        /// </summary>
        public override bool CancelMode()
        {
            bool result = base.CancelMode();
            
            if (this.axisOfSymmetry == null)
                return result;
            
            this.mirrorObjects.Clear();
            this.axisOfSymmetry = null;
            this.AnchorSelected = false;
            this.TargetSelected = false;
        
            return true;
         }

		#region ISketchCurveToolToolHints
	
		string IHasToolHints.Hint
		{
			get
			{
				switch (State)
				{
					case SymmetryState.SelectingAxisOfSymmetry:
						return Resources.ToolHintSelectAxisOfSymmetry;
					case SymmetryState.SelectingCurvesForSymmetry:
						return Resources.ToolHintSelectSketchEntitiesToBecomeSymmetric;
					default:
						return string.Empty;
				}
			}
		}
		#endregion
		#region ISelectionPostFilter
		/// <summary>
		/// Used both by the window as a post filter and by SelectionChanging for each new pick.
		/// Besides answering, it sets the TargetSelectionValid and AnchorSelectionValid flags as a
		/// side effect.
		/// </summary>
		public bool IsValid(IEvaluation selection, bool preselection)
		{
		    if (selection == null || selection.IsDeleted ||
		        selection is INote ||
		        selection is IDimensionCurveHandle ||
		        selection is IDimensionLeaderPoint ||
		        selection is IPart ||
		        selection is IDrawingView)
		        return false;

            // Constraint tips are accepted before the ellipse checks, so they pass in every state.
            if (selection is ISketchConstraintTip)
                return true;

		    // Ellipses and points lying on ellipses are rejected in every state.
		    var sketchCurve = selection as ISketchCurve;
		    if (sketchCurve != null && sketchCurve.TrimmedCurve.GetCurveType() == CurveType.Ellipse)
		        return false;

		    var curvePoint = selection as ICurvePoint;
		    if (curvePoint != null && curvePoint.Parent.TrimmedCurve.GetCurveType() == CurveType.Ellipse)
		        return false;

		    if (this.State == SymmetryState.SelectingCurvesForSymmetry)
			{
				this.TargetSelectionValid = false;

				// Datum lines and points are rejected by their master, so an occurrence of one is
				// rejected too; curve picking also requires normal section mode.
				IEvaluation objMaster = Occurrence.GetMaster(selection);
				if (this.Window.SectionMode != SectionMode.Normal || objMaster is IDatumLine || objMaster is IDatumPoint)
					return false;

				// The curve already used as the axis cannot also be one of the mirrored entities.
				var oldSymmetricCurve = this.axisOfSymmetry as ISketchCurve;
				if (oldSymmetricCurve != null)
				{
					var sketchCurveSelection = selection as ISketchCurve;
					if (sketchCurveSelection != null && oldSymmetricCurve.Equals(sketchCurveSelection))
						return false;
				}
				// A datum section curve is allowed unless the single held entity is also one. Any
				// other pick must sit under a sketch curve container.
				if (selection is IDatumSectionCurve)
				{
					if (mirrorObjects.Count == 1 && mirrorObjects.GetFirstMember() is IDatumSectionCurve)
						return false;
				}
				else if (selection.GetParent<IDCMSketchCurveContainer>() == null)
					return false;
				
				// The second entity must match the first. Curves must have the same curve type and
				// must not be the same curve. A point can only pair with a point, and parent
				// curves must share a type; for example, a held line rejects a picked arc.
				if (this.mirrorObjects.Count == 1)
				{
					var mirrorObjectCurve = this.mirrorObjects.GetFirstMember() as ISketchCurve;
					if (mirrorObjectCurve != null)
					{
						var curveSelection = selection as ISketchCurve;
						if (curveSelection != null)
						{
							if (mirrorObjectCurve.TrimmedCurve.GetCurveType() != curveSelection.TrimmedCurve.GetCurveType() ||
							    mirrorObjectCurve.Equals(curveSelection))
							{
								return false;
							}
						}
					}
					if (this.mirrorObjects.GetFirstMember() is ICurvePoint && !(selection is ICurvePoint))
						return false;

					var curveOfMirrorObjectParent = this.mirrorObjects.GetFirstMember().Parent as ISketchCurve;
					if (curveOfMirrorObjectParent != null)
					{
						var curveOfSelectionParent = selection.Parent as ISketchCurve;
						if (curveOfSelectionParent != null)
						{
							if (curveOfMirrorObjectParent.TrimmedCurve.GetCurveType() !=
							    curveOfSelectionParent.TrimmedCurve.GetCurveType())
								return false;
						}
					}
				}
				this.TargetSelectionValid = true;
				
			}
			// An axis must be a direct child of a sketch curve container and be a datum line or a
			// sketch curve whose trimmed geometry is a line. The answer is returned here, so the
			// later axis branch is not reached.
			if (State == SymmetryState.SelectingAxisOfSymmetry)
			{
				this.AnchorSelectionValid = false;

				if (!(selection.Parent is IDCMSketchCurveContainer))
					return false;

			    this.AnchorSelectionValid = selection is IDatumLine 
			                                || selection is ISketchCurve && ((ISketchCurve) selection).TrimmedCurve.IsGeometry<ILine>();
			    return this.AnchorSelectionValid;
				
			}
			else if (State == SymmetryState.SelectingCurvesForSymmetry)
				this.TargetSelectionValid = true;
			if (State == SymmetryState.SelectingAxisOfSymmetry)
				this.AnchorSelectionValid = true;
			
			// In the curve state, a pick that passed every check ends here and is accepted; in any
			// other state, anything not rejected above is accepted.
			return true;
		}
		#endregion
		private void PreselectionChanged(object sender, EventArgs eventArgs)
		{ }
		

		/// <summary>
		/// False when there is no current part or the object is not alive. Otherwise true only when
		/// the object has a parent part and Part.IsChildOfPart holds for the current part and that
		/// parent.
		/// </summary>
		private bool IsOfCurrentPart(IEvaluation obj)
		{
			var part = CurrentPartHelper.GetCurrentPart(this.Window);
			if (part == null || !obj.IsAlive())
				return false;
			var parentPart = obj.GetParent<IPart>();
			if (parentPart != null && Part.IsChildOfPart(part, parentPart))
			{
				return true;
			}
			return false;
		}

		private void SelectionChanging(object sender, SelectionChangingEventArgs e)
		{
		    // The window's own selection never changes while this tool runs; picks are stored only
		    // in the tool's axis field and entity set.
		    e.Cancel = true;
            
		    if (this.State == SymmetryState.SelectingCurvesForSymmetry)
			{
				// Without an axis, curve picks are ignored and the tool falls back to asking for
				// the axis first.
				if (axisOfSymmetry == null)
				{
					this.mirrorObjects.Clear();
					this.State = SymmetryState.SelectingAxisOfSymmetry;
					this.AnchorSelected = false;
					this.TargetSelected = false;
					this.TargetSelectionCount = 0;
					return;
				}
				foreach (var selectionPoint in e.NewSelections)
				{
					// A pick outside the current part clears the tool's state and disables the
					// tool, which also detaches this handler; the loop stops there.
					if (!IsOfCurrentPart(selectionPoint.Target))
					{
						this.axisOfSymmetry = null;
						this.mirrorObjects.Clear();
						this.TargetSelectionCount = 0;
						this.IsEnabled = false;
						break;
					}
					// Invalid picks only raise a warning and are skipped, so the remaining picks
					// in the same change are still considered.
					if (!IsValid(selectionPoint.Target, false))
					{
						OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(Resources.InvalidCurveForSymmetry, StatusMessageType.Warning);
						continue;
					}
					mirrorObjects.Add(selectionPoint.Target);
					this.TargetSelectionCount++;
				}
				// The target step counts as done once two entities are held; ApplyMirror then
				// consumes them below.
				this.TargetSelected = this.mirrorObjects.Count == 2;
				if (this.mirrorObjects.Count > 0 && axisOfSymmetry == null)
				{
					this.State = SymmetryState.SelectingAxisOfSymmetry;
				}
			}
			else if (State == SymmetryState.SelectingAxisOfSymmetry)
			{
				var newSelection = e.NewSelections.SingleMemberOrDefault().Target;
				if (IsValid(newSelection, false))
				{
					// A valid axis moves the tool to curve picking only when no entities are held
					// yet, and the target count is resynced to the set size.
					this.axisOfSymmetry = newSelection;
					if (this.mirrorObjects.Count == 0)
						this.State = SymmetryState.SelectingCurvesForSymmetry;
					this.AnchorSelected = true;
					this.TargetSelectionCount = mirrorObjects.Count;
				}
				else
				{
					OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(Resources.InvalidAxisOfSymmetry, StatusMessageType.Warning);
				}
			}
			
			// Both branches meet here, so the constraint is created as soon as either the second
			// entity or the axis completes the inputs.
			if (axisOfSymmetry != null && this.mirrorObjects.Count == 2)
			{
				ApplyMirror();
			}			
		}

		private bool SymmetricEnds { get; set; }

		/// <summary>
		/// The picked entities in insertion order; ApplyMirror passes the last member before the
		/// first to the command.
		/// </summary>
		private readonly Set<IEvaluation> mirrorObjects = new Set<IEvaluation>();
		private IEvaluation axisOfSymmetry;
		private SymmetryState state;

		/// <summary>
		/// Does nothing without an axis or any entity.
		/// </summary>
		private void ApplyMirror()
		{
			if (this.axisOfSymmetry == null || this.mirrorObjects.Count == 0)
				return;

			var results = new List<CommandResults>();

			var itemsToExclude = new Set<IEvaluation>();
			// Notes, dimension handles, leader points and datum lines or points inside a sketch
			// container are removed before the pair is counted.
			foreach (var member in this.mirrorObjects)
			{
				if (member is Note ||
				    member is DimensionCurveHandle ||
				    member is DimensionLeaderPoint ||
				    ((member is DatumLine || member is DatumPoint) && member.GetParent<IDCMSketchCurveContainer>() != null))
				{
					itemsToExclude.Add(member);
				}
			}
			this.mirrorObjects.RemoveRange(itemsToExclude);

			// Only an exact pair after exclusion produces a constraint; it also records
			// LastEvaluations and marks the cursor state completed for the next ResetCursor.
			if (this.mirrorObjects.Count == 2)
			{
				IEvaluation selection1 = this.mirrorObjects.GetFirstMember();
				IEvaluation selection2 = this.mirrorObjects.GetLastMember();
				CreateSymmetricConstraintCommand.Execute(this.Window.RootContext, this.axisOfSymmetry, selection2, selection1, this.SymmetricEnds, true);
				this.LastEvaluations = new List<IEvaluation>(new[] {selection1, selection2, this.axisOfSymmetry});
				this.CompletedState = true;
                this.mirrorObjects.Clear();
			}

		    var datums = new List<IDatum>();
		    foreach (var result in results)
		    {
		        datums.AddRange(result.Datums);
		    }

		    bool updateScenes = false;

            foreach (IDatum createdDatum in datums)
            {
                this.Window.MirrorDatumDisplay.SetDatumDisplayVisibility(createdDatum);
                updateScenes = true;
            }

            if (updateScenes)
            {
                this.Window.UpdateScenes();
            }

            // Entities and their count are cleared whether or not a constraint was made, while the
            // axis is kept for the next pair.
            this.mirrorObjects.Clear();
            this.TargetSelectionCount = 0;
		}

		/// <summary>
		/// Adds highlights on top of the base drawing: the live axis and a lone pending entity. The
		/// result becomes true when either is drawn.
		/// </summary>
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			bool result = base.Render(render, pixelSize, highLight);
			if (axisOfSymmetry != null && !axisOfSymmetry.IsDeleted)
			{
				result = true;
				render.DrawObject(axisOfSymmetry, SelectionStyle.Highlight);
			}

			if (mirrorObjects.Count == 1)
			{
				result = true;
				render.DrawObject(mirrorObjects.GetFirstMember(), SelectionStyle.Highlight);			
			}
			return result;
		}

		static ColorCursor _symmetricAnchorCursor;
		static ColorCursor _symmetricTargetCursor;

		UICommand toolGuideSelectAxisOfSymmetry;
		UICommand toolGuideSelectCurves;

		/// <summary>
		/// Called by IsEnabled with the new flag. The guide commands and the SymmetricEnds toggle
		/// attach their handlers when enabled and detach them when disabled.
		/// </summary>
		protected override void InitializeToolGuideCommands(bool enable)
		{
			base.InitializeToolGuideCommands(enable);
			toolGuideSelectAxisOfSymmetry = UICommandHelper.SetCommandHandlers(
				"ToolGuideSelectAxisOfSymmetry",
				ExecuteGuideSelectAxisOfSymmetry,
				UpdateGuideSelectAxisOfSymmetry,
				enable);
			toolGuideSelectCurves = UICommandHelper.SetCommandHandlers(
				"ToolGuideSelectCurvesForSymmetry",
				ExecuteGuideSelectCurves,
				UpdateGuideSelectCurves,
				enable);
			UICommandHelper.SetCommandHandlers("SymmetricEnds", this.ExecuteSymmetricEnds, this.UpdateSymmetricEnds, enable);
		}

	
		/// <summary>
		/// Relies on InitializeToolGuideCommands having already stored both command objects.
		/// </summary>
		public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			dialog.AddButton(toolGuideSelectAxisOfSymmetry);
			dialog.AddButton(toolGuideSelectCurves);
		}

		public void ExecuteGuideSelectAxisOfSymmetry(object sender, UICommandEventArgs e)
		{
			if (!this.IsActive)
				return;
			this.State = SymmetryState.SelectingAxisOfSymmetry;
		}

		private void UpdateGuideSelectAxisOfSymmetry(object sender, EventArgs e)
		{
			if (!this.IsActive)
				return;
			((UICommand)sender).Checked = (State == SymmetryState.SelectingAxisOfSymmetry);
		}

		/// <summary>
		/// Asking for curve picking without an axis falls back to axis selection.
		/// </summary>
		public void ExecuteGuideSelectCurves(object sender, UICommandEventArgs e)
		{
			if (!this.IsActive)
				return;
			this.State = this.axisOfSymmetry == null ? SymmetryState.SelectingAxisOfSymmetry : SymmetryState.SelectingCurvesForSymmetry;
		}

		private void UpdateGuideSelectCurves(object sender, EventArgs e)
		{
			if (!this.IsActive)
				return;
			((UICommand)sender).Checked = (State == SymmetryState.SelectingCurvesForSymmetry);
		}

		#region IHasToolOptions Members

		/// <summary>
		/// The options are not exposed as a control; InitializeToolOptions builds them into a
		/// supplied dynamic panel instead.
		/// </summary>
		public UserControl OptionsPanel
		{
			get { throw new NotSupportedException(); }
		}

		public string OptionsPanelName
		{
			get { return UICommandHelper.GetValidatedUICommand("AdvSk_Symmetric").Text; }
		}

		private SymmetricConstraintToolOptionsPanel optionsPanel;
		public event EventHandler PanelChanged;

		protected virtual void OnPanelChanged(EventArgs e)
		{
			var handler = PanelChanged;
			handler?.Invoke(this, e);
		}

		/// <summary>
		/// Enabling builds the option group into the given panel; disabling only drops the wrapper
		/// reference.
		/// </summary>
		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
				this.optionsPanel = new SymmetricConstraintToolOptionsPanel(optionsPanel);
			else
				this.optionsPanel = null;
		}

		private class SymmetricConstraintToolOptionsPanel
		{
			public SymmetricConstraintToolOptionsPanel(IDynamicToolOptionsPanel panel)
			{
				// The group adds itself to the panel through its constructor, so the instance does
				// not need to be kept.
				new SymmetryOptionsGroup(panel);
			}

			private class SymmetryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
			{
				public SymmetryOptionsGroup(IDynamicToolOptionsPanel panel)
					: base(panel)
				{
					this.SubItems.Add(CreateCheckBox("SymmetricEnds"));
				}

				protected override string HeaderText
				{
					get { return Resources.GeneralOptionsGroup; }
				}

				protected override Image HeaderImage
				{
					get { return ImageResources.MirrorIcon; }
				}
			}
		}
		#endregion

		/// <summary>
		/// Reflects SymmetricEnds in the command's check state; both handlers ignore calls while
		/// the tool is inactive.
		/// </summary>
		private void UpdateSymmetricEnds(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			((UICommand)sender).Checked = SymmetricEnds;
		}

		private void ExecuteSymmetricEnds(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			SymmetricEnds = !SymmetricEnds;
		}
	}

	/// <summary>
	/// Only sketch constraint tips pass this tool's filter. The handler is enabled together with
	/// the tool, and Click removes the constraint of the current preselected tip.
	/// </summary>
	public class DeleteSketchConstraintByTipTool : WindowTool, ISelectionPostFilter
	{
		readonly DeleteSketchConstraintByTipToolHandler handler;

		public DeleteSketchConstraintByTipTool(IInteractionWindow window)
			: base(window)
		{
			this.handler = new DeleteSketchConstraintByTipToolHandler(window, this);
		}


		#region IWindowTool Implementation

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				if (value == this.IsEnabled)
					return;

				base.IsEnabled = value;

				this.EnableHandler(this.handler, value);

				IInteractionWindow window = base.Window;
				if (value)
				{
					window.PushSelectionPostFilter(this, true);
				}
				else
				{
					window.PopSelectionPostFilter(this, true);
				}
			}
		}
		
		public override ToolSectionRequirement SectionRequirement
		{
			get { return ToolSectionRequirement.None; }
		}
		#endregion

		#region ISelectionPostFilter Members

		public virtual bool IsValid(IEvaluation target, bool preselection)
		{
			return target is ISketchConstraintTip;
		}

		#endregion

		public void Click()
		{
			// If the preselection is not a constraint tip, Click does nothing.
			var constraintTip = ((IHasSelection)CurrentContext).Preselection as ISketchConstraintTip;
			if (constraintTip != null) 
            {
			var args = constraintTip.Constraint;
                DCMRemoveConstraintCommand.Execute(this.Window.RootContext, args);
			}
		}
	}

	class DCMRemoveConstraintTool : SketchCurveTool
	{
		public DCMRemoveConstraintTool(IInteractionWindow window)
			: base(window)
		{
			// The handler is told to act only on the given selections.
			SetHandler(new DCMRemoveConstraintHandler(base.Window, DCMRemoveConstraintHandler.FunctionChoice.JustTheseSelections));
		}

		protected override void InitializeCommands(bool value)
		{
			base.InitializeCommands(value);
		}

		public override SectionMode SupportedModes
		{
			get
			{
				return SectionMode.Normal | SectionMode.Datum | SectionMode.Bump;
			}
		}

		/// <summary>
		/// A requested mode is kept when all of its flags are supported. Otherwise the first
		/// supported mode in the order Bump, Datum, Normal wins, with Bump as the final fallback;
		/// for example, Normal|Datum is kept as requested.
		/// </summary>
		public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
		{
			if ((this.SupportedModes & sectionMode) == sectionMode)
				return sectionMode;
			foreach (SectionMode mode in Collections.Walk.Over<SectionMode>(SectionMode.Bump, SectionMode.Datum, SectionMode.Normal))
			{
				if ((this.SupportedModes & mode) == mode)
					return mode;
			}
			return SectionMode.Bump;
		}

		public override Cursor Cursor
		{
			get
			{
				// The handler's custom cursor is preferred when it has one; otherwise the base
				// cursor is shown.
				ICustomCursor customCursor = this.handler as ICustomCursor;
				if (customCursor != null && customCursor.Cursor != null)
					return customCursor.Cursor;
				return base.Cursor;
			}
		}
	}
	/// <summary>
	/// Exposes HUD information with an empty state and no gesture hints, and builds the option
	/// panels from command names. It always starts in normal section mode.
	/// </summary>
	internal class AutoconstraintTool : BaseFixTool<AutoconstraintHandler>, IHasExpandedHudViewModelInfo
	{
		public AutoconstraintTool(IInteractionWindow window) : base(window)
		{ }

		#region IHasHudViewModelInfo Members

		public string ToolState
		{
			get { return string.Empty; }
		}

		public IList<UICommand> GestureHints
		{
			// ToList builds a fresh empty list on each read.
			get { return EmptyCollection<UICommand>.Default.ToList(); }
		}

		#endregion

		#region IHasExpandedHudViewModelInfo Members

		public bool IsExpanded { get; set; }

		public string CommandName
		{
			get { return "AutoconstraintTool"; }
		}
		IDynamicToolOptionsPanelGroup expandedOptions;
		public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
		{
			if (enable)
			{
				// Six checkbox commands toggle which kinds of relation auto-constraining may add.
				this.expandedOptions = expandedOptionsPanel.CreateGroup();
				this.expandedOptions.SubItems.Add(this.expandedOptions.CreateButton("AdvSkAutoConstrainAllowCoincident", OptionButtonStyle.CheckBox));
				this.expandedOptions.SubItems.Add(this.expandedOptions.CreateButton("AdvSkAutoConstrainAllowTangent", OptionButtonStyle.CheckBox));
				this.expandedOptions.SubItems.Add(this.expandedOptions.CreateButton("AdvSkAutoConstrainAllowParallel", OptionButtonStyle.CheckBox));
				this.expandedOptions.SubItems.Add(this.expandedOptions.CreateButton("AdvSkAutoConstrainAllowPerpendicular", OptionButtonStyle.CheckBox));
				this.expandedOptions.SubItems.Add(this.expandedOptions.CreateButton("AdvSkAutoConstrainAllowEqualRadius", OptionButtonStyle.CheckBox));
				this.expandedOptions.SubItems.Add(this.expandedOptions.CreateButton("AdvSkAutoConstrainAllowConcentric", OptionButtonStyle.CheckBox));
			}
		}
		#endregion

		public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			if (enable)
			{
				// Two further checkbox commands cover points and axes in the extended panel.
				IDynamicToolOptionsPanelGroup grp1 = extended.CreateGroup();
				grp1.SubItems.Add(grp1.CreateButton("AdvSkAutoConstrainAllowPoints", OptionButtonStyle.CheckBox));
				grp1.SubItems.Add(grp1.CreateButton("AdvSkAutoConstrainAllowAxes", OptionButtonStyle.CheckBox));
			}
		}

		public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{
		}

		public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
		{
			return SectionMode.Normal;
		}
	}
}
