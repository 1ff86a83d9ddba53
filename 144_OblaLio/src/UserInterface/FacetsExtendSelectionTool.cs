/*
 * A window tool that grows a selected mesh facet region across smooth neighbours. When it is
 * enabled, it hooks the Complete UI command and pushes itself as a selection post-filter that
 * admits only mesh points. The command's update handler enables it while any mesh point is
 * selected. Executing the command calls ExtendSelection, which flood-fills from each selected
 * facet up to the sharp-angle limit in user settings and then replaces the context selection. The
 * class also supplies hints, an optional tool guide Complete button, and an options group with an
 * angle input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal partial class FacetsExtendSelectionTool : WindowTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ISelectionPostFilter, IHasToolOptions, IHasToolHints, IToolGuide, ISupportToolComplete
	{
		#region Old PropertyView
		/// <summary>
		/// Created by InitializeExtendedOptions(enable true) and disposed and nulled by the call
		/// with false, which expects a group from an earlier enable.
		/// </summary>
		public HudFacetsExtendSelectionExtendedOptionsGroup selectionToolExtendedOptionsGroup;
		#endregion

		#region PropertyView Guide implementation
		public string CommandName
		{
			get
			{
				return "ToolGuideFacetsExtendSelectionComplete";
			}
		}

		private bool _isExpanded;
		public bool IsExpanded
		{
			get
			{
				return _isExpanded;
			}
			set
			{
				if (_isExpanded == value)
					return;
				_isExpanded = value;
			}
		}

		public System.Collections.Generic.IList<UICommand> GestureHints
		{
			get
			{
				// Returns a new empty list on each call.
				return Collections.EmptyCollection<UICommand>.Default.ToList();
			}
		}

		public string ToolState
		{
			get
			{
				return string.Empty;
			}
		}

		public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			if (enable)
			{
				selectionToolExtendedOptionsGroup = new HudFacetsExtendSelectionExtendedOptionsGroup(extended);
				selectionToolExtendedOptionsGroup.AddInputControls(extended, this);
			}
			else
			{
				selectionToolExtendedOptionsGroup.Dispose();
				selectionToolExtendedOptionsGroup = null;
			}
		}

		public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
		{
		}

		public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{
		}
		#endregion

		/// <summary>
		/// Main entry point for this Tool's functionality.  Using the passed in context, performs an ExtendSelection operation if possible.
		/// This method can be accessed directly allowing a developer to add this functionality to CustomUI if desired.
		/// </summary>
		/// <param name="context">The context to be used in performing this operation</param>
		public static bool ExtendSelection(IInteractionContext context)
		{
			//only act on mesh facets (mesh lines and mesh nodes are outside the scope of this tool)
			if (!context.Selection.Any(o => o is IMeshPoint))
				return false;

			//init the selection to be modified
			IList<IEvaluation> selection = new List<IEvaluation>();
			// Set once any facet point was replaced. Without that, the context selection is not
			// reassigned, yet the method still returns true because a mesh point was present.
			bool changed = false;
			//go through each selected IMeshPoint and make it into a "SelectAll" one
			foreach (IEvaluation selEval in context.Selection)
			{
				IMeshPoint meshPoint = selEval as IMeshPoint;
				// Edge, Node and Undef points take the else branch and are copied through
				// unchanged, as are non-mesh evaluations.
				if ((meshPoint != null) && (meshPoint.Code != MeshPointCode.Edge) && (meshPoint.Code != MeshPointCode.Node) && (meshPoint.Code != MeshPointCode.Undef))
				{
					BodyDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(Occurrence.GetMaster(meshPoint).Parent);
					if (meshDisplay != null && meshDisplay.ConnectedMesh != null)
					{
						ConnectedMesh connectedMesh = meshDisplay.ConnectedMesh;
                        // A point with the Edges code seeds the fill from the first of its facets.
                        // Other facet points use their own FacetIndex.
                        int facetIndex = ((meshPoint.Code == MeshPointCode.Edges) ? meshPoint.Facets.First() : meshPoint.FacetIndex);
						double angleTolerance = UserSettings.Default.FacetsExtendSelectionSharpAngle;
						int[] nodeIndices;
						int[] edgeIndices;
						connectedMesh.FloodFillFromMeshPoint(facetIndex, angleTolerance, false, false, out nodeIndices, out edgeIndices);
                        // The expanded point is built from the filled node indices on the same
                        // parent as the seed.
                        IMeshPoint expandedMeshPoint = MeshPoint.Create(meshPoint.Parent, nodeIndices, new Point3D?());
						if (meshPoint is MeshPointOcc)
						{
							// Maps the expanded point back to the seed's occurrence, so a
							// selection made inside an occurrence stays in that occurrence.
							expandedMeshPoint = Occurrence.GetEquivalentOccurrence(meshPoint, expandedMeshPoint);
						}
						selection.Add(expandedMeshPoint);
						changed = true;
					}
				}
				else
				{
					selection.Add(selEval);
				}
			}

			if (changed)
			{
				context.Selection = selection;
			}
			return true;
		}

		/// <summary>
		/// The same command name as CommandName and the literals below. Renaming needs all of them
		/// kept in step.
		/// </summary>
		string completeCommandName = "ToolGuideFacetsExtendSelectionComplete";
		public FacetsExtendSelectionTool(IInteractionWindow window) : base(window)
		{
            // Subclass constructors run after this and set the flag back to false.
            isFacetExtendSelection = true;
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// The early return keeps command handlers and the post-filter from being pushed
				// twice or popped without a push.
				if (value == this.IsEnabled)
					return;
				base.IsEnabled = value;
				SetCommandHandlers(value);
				if (value)
				{
					Window.PushSelectionPostFilter(this, true);
				}
				else
				{
					Window.PopSelectionPostFilter(this, true);
				}
			}
		}

		public bool IsValid(IEvaluation target, bool preselection)
		{
			// Accepts mesh points for both preselection and selection, and rejects everything
			// else.
			if (target is IMeshPoint)
			{
				return true;
			}

			return false;
		}

		public void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			// Only the extend-selection tool itself adds the Complete button. The subclasses clear
			// the flag.
			if (isFacetExtendSelection)
			{
				dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFacetsExtendSelectionComplete"));
			}
		}

		public bool Locked
		{
			get
			{
				return false;
			}
		}

		public event EventHandler Reset;

		public void OnReset()
		{
			if (Reset != null)
            	Reset(this, EventArgs.Empty);
		}

		public string Hint
		{
			get
			{
				// Follows the Enabled state set by the Update handler below, so the hint changes
				// once a mesh point is selected.
				if (UICommandManager.Instance.GetUICommand("ToolGuideFacetsExtendSelectionComplete").Enabled)
					return HintResources.FacetsExtendSelectionComplete;
				return HintResources.FacetsExtendSelectionSelectSeed;
			}
		}

		bool ISupportToolComplete.CanComplete
		{
			get
			{
				// Asks the command manager instead of reading the command directly, so the
				// command's registered update logic decides.
				return UICommandManager.Instance.IsUICommandEnabled(completeCommandName, true);
			}
		}

		void ISupportToolComplete.Complete()
		{
			UICommandManager.Instance.ExecuteUICommand(completeCommandName, false);
		}

		string ISupportToolComplete.CompleteCommandName
		{
			get
			{
				return completeCommandName;
			}
		}

		public UserControl OptionsPanel
		{
			get
			{
				return null;
			}
		}

		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			// The group is created only on enable. On disable, the handler is removed from the
			// existing group before it is dropped, so disable expects an earlier enable.
			if (enable)
				optionsGroup = new FacetsExtendSelectionOptionsGroup(optionsPanel, this);

			if (enable)
				optionsGroup.ValueChanged += OptionsGroupOnValueChanged;
			else
				optionsGroup.ValueChanged -= OptionsGroupOnValueChanged;

			if (!enable)
				optionsGroup = null;
		}
		FacetsExtendSelectionOptionsGroup optionsGroup;

		/// <summary>
		/// Value changes from the options group are received but not acted on.
		/// </summary>
		private void OptionsGroupOnValueChanged(object sender, InputValueChangedEventArgs inputValueChangedEventArgs)
		{
		}

		public string OptionsPanelName
		{
			get
			{
				return OblaLio.Properties.Resources.FacetsExtendSelectionOptionsHeader;
			}
		}

		public event EventHandler PanelChanged;

		public void OnPanelChanged()
		{
            if (PanelChanged!= null)
            	PanelChanged(this, EventArgs.Empty);
		}

		#region Commands
		private void SetCommandHandlers(bool add)
		{
			UICommandHelper.SetCommandHandlers("ToolGuideFacetsExtendSelectionComplete", new UICommandEventHandler(ToolGuideFacetsExtendSelectionComplete_Execute), new EventHandler(ToolGuideFacetsExtendSelectionComplete_Update), add);
		}

		public bool isFacetExtendSelection;
		private void ToolGuideFacetsExtendSelectionComplete_Execute(object sender, UICommandEventArgs e)
		{
			// Both command handlers ignore calls while the tool is inactive, so another tool
			// sharing the command name is not affected.
			if (!IsActive)
				return;
			ExtendSelection(CurrentContext);
		}

		private void ToolGuideFacetsExtendSelectionComplete_Update(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			((UICommand)sender).Enabled = CurrentContext.Selection.Any(o => o is IMeshPoint);
		}
		#endregion

		#region class FacetsExtendSelectionOptionsGroup
		partial class FacetsExtendSelectionOptionsGroup : DynamicToolOptionsPanelGroupBuilder
		{
			readonly INumericInputOption angleToleranceInput;

			public FacetsExtendSelectionOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive tool)
				: base(panel)
			{
				// An angle-typed numeric input whose label is resolved lazily from resources.
				angleToleranceInput = CreateTextInput(SubItems, OptionValueType.Angle, () => Resources.FacetsExtendSelectionAngleTolOptionLabel, tool, 0);
			}

			public INumericInputOption AngleToleranceInput
			{
				get { return angleToleranceInput; }
			}

			protected override string HeaderText
			{
				get { return Resources.FacetsExtendSelectionOptionsGroupHeader; }
			}

			protected override Image HeaderImage
			{
				get { return ImageResources.ToolOptionsHeader16; }
			}
		}
		#endregion
	}
}
