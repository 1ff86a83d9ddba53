/*
 * Creates cross-sectional views on a drawing sheet by handing the multi-step interaction to a
 * workflow manager built in the constructor. The manager gets get/set delegate pairs for four
 * modes. These are the total-versus-area flag kept in user settings, the per-instance selection
 * mode, and two placement modes held in static fields shared by all instances. Enabling the tool
 * enables the manager as its handler, and Escape is passed to it. Hints and selection rules depend
 * on the selection mode and the manager's current state, and the options panel comes from one
 * shared singleton.
 */
#region Using directives

using System;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System.Windows.Forms;

#endregion

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Drawing tool for adding cross sectional views<para/>
	/// Cross section tool workflow:<para/>
	/// - Invoke the tool<para/>
	/// - Select (or preselect and click) a drawing view as reference view on which to build the cross section, or optionally select any body<para/>
	/// - Select a position for the cutting plane by clicking on any geometry in the drawing view, or implicitly defining a plane using up to three geometrical references (vertex/edge/face) that lie in the cutting plane<para/>
	/// - Using the mouse, drag the new cross sectional view to an arbitrary position - it is always oriented normal to the cutting plane
	/// </summary>
	public class CrossSectionalViewTool : WindowTool, IHasToolOptions, ICustomSelection, IToolGuide, IHasToolHints, IContextMenu
	{
		#region static fields

		/// <summary>
		/// Static, so both placement modes carry over between tool instances; the defaults are
		/// VerticalToSheet and Aux.
		/// </summary>
		private static CrossSectionViewToolArrowPlacementMode arrowPlacementMode = CrossSectionViewToolArrowPlacementMode.VerticalToSheet;
		private static CrossSectionViewToolViewPlacementMode viewPlacementMode = CrossSectionViewToolViewPlacementMode.Aux;

		#endregion

		#region instance fields

		private CrossSectionViewToolSelectionMode selectionMode;
		private readonly MakeCrossSectionWorkflowManager workflowManager;

		#endregion

		#region static properties

		/// <summary>
		/// Stored inverted in user settings: true here means the area-sections setting is off.
		/// </summary>
		public bool MakeTotalCrossSection
		{
			get { return !UserSettings.Default.CreateAreaCrossSections; }
			set { UserSettings.Default.CreateAreaCrossSections = !value; }
		}

		public static CrossSectionViewToolViewPlacementMode ViewPlacementMode
		{
			get { return CrossSectionalViewTool.viewPlacementMode; }
			set { CrossSectionalViewTool.viewPlacementMode = value; }
		}

		public static CrossSectionViewToolArrowPlacementMode ArrowPlacementMode
		{
			get { return CrossSectionalViewTool.arrowPlacementMode; }
			set { CrossSectionalViewTool.arrowPlacementMode = value; }
		}

		#endregion

		#region properties

		public System.Windows.Forms.UserControl OptionsPanel
		{
			get
			{
				return CrossSectionalViewTool.CrossSectionalViewToolOptionsPanels.Instance.OptionsPanel;
			}
		}

		public string OptionsPanelName
		{
			get { return OblaLio.Properties.Resources.CrossSectionalViewOptions; }
		}

		public event EventHandler PanelChanged;

		protected virtual void OnPanelChanged()
		{
			if (PanelChanged != null)
				PanelChanged(this, EventArgs.Empty);
		}

		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
		}

		/// <summary>
		/// Holding Alt while the workflow is in its initial state reports PlacePivot without
		/// changing the stored mode. For example, with Cut stored and Alt held in the initial
		/// state, this returns PlacePivot; once Alt is released it returns Cut again. The setter
		/// writes only the stored mode.
		/// </summary>
		public CrossSectionViewToolSelectionMode SelectionMode
		{
			get
			{
				if (ModifierKeyHelper.IsPressed(Keys.Alt) && workflowManager != null && workflowManager.CurrentState is CrossSectionViewToolInitialState)
					return CrossSectionViewToolSelectionMode.PlacePivot;
				else
					return selectionMode;
			}
			set { selectionMode = value; }
		}

		public MakeCrossSectionWorkflowManager WorkflowManager
		{
			get { return workflowManager; }
		}

		#endregion

		#region methods

		/// <summary>
		/// These private accessors are the delegates given to the workflow manager, so the manager
		/// also sees the Alt override.
		/// </summary>
		private CrossSectionViewToolSelectionMode GetSelectionMode()
		{
			return this.SelectionMode;
		}

		private void SetSelectionMode(CrossSectionViewToolSelectionMode value)
		{
			this.SelectionMode = value;
		}

		private bool GetMakeTotalCrossSection()
		{
			return MakeTotalCrossSection;
		}

		private void SetMakeTotalCrossSection(bool value)
		{
			MakeTotalCrossSection = value;
		}

		private CrossSectionViewToolArrowPlacementMode GetArrowPlacementMode()
		{
			return CrossSectionalViewTool.ArrowPlacementMode;
		}

		private void SetArrowPlacementMode(CrossSectionViewToolArrowPlacementMode value)
		{
			CrossSectionalViewTool.ArrowPlacementMode = value;
		}

		private CrossSectionViewToolViewPlacementMode GetViewPlacementMode()
		{
			return CrossSectionalViewTool.ViewPlacementMode;
		}

		private void SetViewPlacementMode(CrossSectionViewToolViewPlacementMode value)
		{
			CrossSectionalViewTool.ViewPlacementMode = value;
		}
	
		#endregion

		#region construction

		/// <summary>
		/// The workflow manager reads and writes the tool's modes through the tool's get/set
		/// methods; the tool enables it with itself.
		/// </summary>
		public CrossSectionalViewTool(IInteractionWindow window)
			: base(window)
		{
			// The accessors are passed as method groups, so the manager always reads live values
			// rather than values taken at construction.
			workflowManager = new ToolMakeCrossSectionWorkflowManager(window, null, false,
				GetMakeTotalCrossSection, SetMakeTotalCrossSection,
				GetSelectionMode, SetSelectionMode,
				GetArrowPlacementMode, SetArrowPlacementMode,
				GetViewPlacementMode, SetViewPlacementMode);
		}

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				// Setting the same value again does nothing; enabling does not consult
				// CanBeInvoked.
				if (value == IsEnabled)
					return;
				base.IsEnabled = value;


				base.EnableHandler(workflowManager, value);
			}
		}

		/// <summary>
		/// Requires a live, non-empty sheet in the active window.
		/// </summary>
		public static bool CanBeInvoked
		{
			get
			{
				Drawing.IDrawingSheet sheet = Drawing.DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
				if (sheet == null || sheet.IsDeleted)
					return false;
				return !Drawing.DrawingSheetHelper.IsEmptySheet(sheet);
			}
		}

		/// <summary>
		/// Escape is consumed only when the manager reports handling it; the result is false when
		/// there is no manager.
		/// </summary>
		public override bool CancelInteraction()
		{
			return workflowManager != null && workflowManager.ProcessEscape();
		}

		#endregion

		/// <summary>
		/// Body selection follows the manager's current allowance, and components are never
		/// selectable. Views and dimensions follow its preselection flag, falling back to true and
		/// null respectively if there is no manager. Null leaves other types to the default rule.
		/// </summary>
		bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
		{
			switch (customSelectionType)
			{
				case CustomSelectionType.Body:
					return workflowManager != null && workflowManager.AllowBodySelection;
				case CustomSelectionType.Component:
					return false;
				case CustomSelectionType.DrawingView:
					return workflowManager != null ? workflowManager.AllowPreselection : (bool?)true;
				case CustomSelectionType.DrawingDimension:
					return workflowManager != null ? workflowManager.AllowPreselection : (bool?)null;
			}
			return null;
		}

		#region grr

		/// <summary>
		/// Finds the drawing view that holds the target through the sheet helper, with its second
		/// argument true.
		/// </summary>
		public static Drawing.IDrawingView GetArrowView(IEvaluation target)
		{
			return Drawing.DrawingSheetHelper.TryGetViewOfOccurrence(target, true);
		}

		/// <summary>
		/// Valid only when both inputs are set, the target lies in a view other than the one being
		/// sectioned, and each view's Z axis maps to a direction perpendicular to the other's.
		/// </summary>
		public static bool ValidCrossSectionSite(Drawing.IDrawingView viewToSection, IEvaluation target)
		{
			if (viewToSection == null)
				return false;
			if (target == null)
				return false;

			Drawing.IDrawingView arrowView = GetArrowView(target);
			if (arrowView == null || arrowView == viewToSection)
				return false;

			// make connection transforms
			Geometry.Matrix arrowViewToSection = viewToSection.Orientation.Transform * arrowView.Orientation.Transform.Inverse;
			Geometry.Matrix sectionViewToArrow = arrowViewToSection.Inverse;

			// check that arrow view normal is perpendicular to section view normal
			if (!Direction.DirZ.IsPerpendicularTo(arrowViewToSection * Direction.DirZ))
				return false;

			// check that section view normal is perpendicular to arrow view normal
			if (!Direction.DirZ.IsPerpendicularTo(sectionViewToArrow * Direction.DirZ))
				return false;

			return true;
		}

		#endregion

		#region IToolGuide Members

		/// <summary>
		/// Adds three rows: a group choosing the section view or the reference geometry, a single
		/// pivot button, and a group choosing a plain or aligned cut. Each command is fetched by
		/// name from the UI command manager.
		/// </summary>
		public void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			dialog.AddButtonGroup(new UICommand[] {
				UICommandManager.Instance.GetUICommand("CrossSectionToolSelectSectionView"),
				UICommandManager.Instance.GetUICommand("CrossSectionToolSelectReferenceGeometry") });
			dialog.AddButton(
				UICommandManager.Instance.GetUICommand("CrossSectionToolSetPivot"));
			dialog.AddButtonGroup(new UICommand[] {
				UICommandManager.Instance.GetUICommand("CrossSectionToolCutSection"),
				UICommandManager.Instance.GetUICommand("CrossSectionToolCutAlignedSection") });
		}

		public bool Locked
		{
			// The guide is never locked.
			get { return false; }
		}

		public event EventHandler Reset;

		/// <summary>
		/// Tells guide listeners to return to their starting state.
		/// </summary>
		public void ResetToolGuide()
		{
			if (Reset != null)
				Reset(this, EventArgs.Empty);
		}

		#endregion

		#region IToolHint Members

		string IHasToolHints.Hint
		{
			get
			{
				// The cut modes get a cut hint in the initial state and a drag hint while
				// dragging; in any other state they fall through to the branches below.
				if (this.SelectionMode == CrossSectionViewToolSelectionMode.Cut ||
					this.SelectionMode == CrossSectionViewToolSelectionMode.CutAligned)
				{
					if (workflowManager.CurrentState is CrossSectionViewToolInitialState)
						return (this.SelectionMode == CrossSectionViewToolSelectionMode.Cut) ?
							OblaLio.Properties.HintResources.CrossSectionViewCutSection :
							OblaLio.Properties.HintResources.CrossSectionViewCutAlignedSection;
					else if (workflowManager.CurrentState is CrossSectionViewToolDragCrossSectionFeature)
						return (this.SelectionMode == CrossSectionViewToolSelectionMode.Cut) ?
							OblaLio.Properties.HintResources.CrossSectionViewDragCutSection :
							OblaLio.Properties.HintResources.CrossSectionViewDragCutAlignedSection;
				}				
				// PlacePivot outside the initial state drops into the final else branch.
				if (this.SelectionMode == CrossSectionViewToolSelectionMode.PlacePivot && workflowManager.CurrentState is CrossSectionViewToolInitialState)
						return OblaLio.Properties.HintResources.CrossSectionViewPlacePivot;
				// Select mode separates positioning the cutting plane from choosing a view, and
				// gives a different hint when a drawing view is preselected.
				if (this.SelectionMode == CrossSectionViewToolSelectionMode.Select)
				{
					// select cut feature
					if (workflowManager.CurrentState is CrossSectionViewToolPositioningCuttingPlaneState)
						return OblaLio.Properties.HintResources.CrossSectionViewSelectGeometry;
					// select view
					if (this.CurrentContext.Preselection is Drawing.DrawingView)
						return OblaLio.Properties.HintResources.CrossSectionViewPreSelectView;
					else
						return OblaLio.Properties.HintResources.CrossSectionViewSelect;
				}
				else
				{
					// select cut feature
					if (workflowManager.CurrentState is CrossSectionViewToolPositioningCuttingPlaneState)
						return OblaLio.Properties.HintResources.CrossSectionViewSelectGeometry;
					
					// select section view
					if (this.workflowManager.CurrentState is CrossSectionViewToolPositioningSectionViewState)
						return OblaLio.Properties.HintResources.CrossSectionViewPlaceView;

					// select view or body 
					if (this.SelectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry &&
						workflowManager.CurrentState is CrossSectionViewToolInitialState &&
						CrossSectionalViewTool.ArrowPlacementMode == CrossSectionViewToolArrowPlacementMode.PerpendicularAtReference)
						return OblaLio.Properties.HintResources.CrossSectionViewByThroughReference;
					// Default for the remaining modes and states, after the checks for the cutting
					// plane, the section-view position and the through-reference case.
					return OblaLio.Properties.HintResources.CrossSectionViewSelectView;
				}
			}
		}

		#endregion

		#region IContextMenu Members

		public void MenuOpening(MenuEventArgs e)
		{
			// Adds the flip-viewing-direction item through the view helper.
			Drawing.DrawingViewHelper.TryAddFlipViewingDirectionMenuItem(Window, e);
		}

		#endregion

		#region options panels

		/// <summary>
		/// Holds a base panel and a cross-section panel, created together; only the cross-section
		/// panel is returned as OptionsPanel, so every tool instance shares that one control.
		/// </summary>
		private class CrossSectionalViewToolOptionsPanels
		{
			BaseToolOptionsPanel basePanel;
			CrossSectionalViewToolOptionsPanel xsecOptionsPanel;

			/// <summary>
			/// Private, so instances are reached only through Instance.
			/// </summary>
			private CrossSectionalViewToolOptionsPanels()
			{
				basePanel = new BaseToolOptionsPanel();
				xsecOptionsPanel = new CrossSectionalViewToolOptionsPanel();
			}

			public static CrossSectionalViewToolOptionsPanels Instance
			{
				get { return Singleton<CrossSectionalViewToolOptionsPanels>.Instance; }
			}

			public CrossSectionalViewToolOptionsPanel XsecOptionsPanel
			{
				get { return xsecOptionsPanel; }
			}

			public BaseToolOptionsPanel noOptionsPanel
			{
				get { return basePanel; }
			}

			public System.Windows.Forms.UserControl OptionsPanel
			{
				get { return xsecOptionsPanel; }
			}
		}

		#endregion
	}
}
