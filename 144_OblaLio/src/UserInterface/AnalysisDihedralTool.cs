/*
 * Shows a dihedral analysis for the selected edges. It gathers edges from selected edges and
 * non-lightweight bodies into a table keyed by body and then by edge, and draws that table through
 * the graphics scene using the current options. Turning the tool on registers its command
 * handlers, adds it as a selection post filter, builds the table and subscribes to selection and
 * session updates; turning it off undoes each of these. Every rebuild moves the draw info of edges
 * that are still selected into the new table instead of making new ones. A repair command is
 * offered and is enabled only when one can be created from the root selection.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Properties;
using OblaLio.UICommands;
using WinForms = System.Windows.Forms;

namespace OblaLio.UserInterface
{
	public class AnalysisDihedralTool : WindowTool, IHasHudViewModelInfo, IHasToolOptions, ISelectionPostFilter, ICustomRender, IToolGuide, IAnalysisDihedralTool, IAnalysisTool, IHasToolHints
	{
		/// <summary>
		/// Draw info made for an edge the first time it enters the table in UpdateEdgeList.
		/// </summary>
		class EdgeDrawInfo : AnalysisDihedralEdgeDrawInfo
		{
			public override void Dispose()
			{
				base.Dispose();
			}
		}

		/// <summary>
		/// Type of edgesDrawInfoTable, whose Edges map goes from body to edge to draw info.
		/// </summary>
		class EdgesDrawInfo : AnalysisEdgesDihedralDrawInfo
		{
		}

		private class InterferencePickboxPlugin : PickboxPlugin
		{
			private readonly AnalysisDihedralTool tool;

			public InterferencePickboxPlugin(AnalysisDihedralTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
				: base(tool, pickBoxFilter, showDelegate, true)
			{
				this.tool = tool;
			}

			/// <summary>
			/// Each non-empty point is handled by its target: a non-lightweight body becomes all of
			/// its edges, an edge is kept only if its parent body is not lightweight, and anything
			/// else is dropped. The result is merged with the original selection and written to the
			/// tool's current context.
			/// </summary>
			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				List<IEvaluation> list = new List<IEvaluation>();
				foreach (SelectionPoint item in pickboxSelection)
				{
					if (!item.IsEmpty)
					{
						IEvaluation target = item.Target;
						INominalBody iNominalBody = target as INominalBody;
						if (iNominalBody != null && !iNominalBody.IsLightweight)
						{
							list.AddRange(new CollectionConverter<INominalEdge, IEvaluation>(iNominalBody.Edges));
							continue;
						}
						INominalEdge iNominalEdge = target as INominalEdge;
						if (iNominalEdge != null && !iNominalEdge.Parent.IsLightweight)
						{
							list.Add(iNominalEdge);
						}
					}
				}
				tool.CurrentContext.SelectionPoints = MergeSelection(originalSelection, SelectionPoint.CreateCollection(list));
			}
		}

		/// <summary>
		/// Exists only between an enable and a disable of the extended options.
		/// </summary>
		private HudAnalysisDihedralToolOptionsGroup hudHudAnalysisDihedralToolOptionsGroup;

		/// <summary>
		/// Holds either a WPF options group or the shared options panel. It is reset to null on
		/// disable only in the group case.
		/// </summary>
		private IAnalysisDihedralOptions options;

		private readonly EdgesDrawInfo edgesDrawInfoTable;

		private readonly AnalysisDihedralToolHandler handler;

		/// <summary>
		/// Filled by SetCommandHandlers only when ShowDihedralAngleFixOption is set, and cleared on
		/// every change of IsEnabled.
		/// </summary>
		private readonly ICollection<UICommand> toolGuideCommands = new LinkedList<UICommand>();

		public AnalysisDihedralTool(IInteractionWindow window)
			: base(window)
		{
			edgesDrawInfoTable = new EdgesDrawInfo();
			handler = new AnalysisDihedralToolHandler(window, this);
			RegisterPlugin(new InterferencePickboxPlugin(this, PickBoxFilter.Bodies | PickBoxFilter.Edges, null));
		}

		/// <summary>
		/// Recorded at the end of UpdateObjectsList so that TryGetMinMaxDihedral can tell when the
		/// table is out of date.
		/// </summary>
		private SelectionUpdateState selectionUpdateState;

		public string CommandName
		{
			get
			{
				return "AnalysisDihedral";
			}
		}

		public string ToolState
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Each read returns a new, empty list.
		/// </summary>
		public IList<UICommand> GestureHints => new List<UICommand>(EmptyCollection<UICommand>.Default);

		/// <summary>
		/// On enable, creates the group, adds its controls and connects the color and slider events
		/// to the group's own handlers. On disable, disconnects the same handlers and disposes the
		/// group, so a disable expects an earlier enable.
		/// </summary>
		public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			if (enable)
			{
				hudHudAnalysisDihedralToolOptionsGroup = new HudAnalysisDihedralToolOptionsGroup(extended, this);
				hudHudAnalysisDihedralToolOptionsGroup.AddInputControls(extended);
				hudHudAnalysisDihedralToolOptionsGroup.HudCurveColor.ValueChanged += hudHudAnalysisDihedralToolOptionsGroup.HudCurveColor_ValueChanged;
				hudHudAnalysisDihedralToolOptionsGroup.HudCurveScale.ValueChanging += hudHudAnalysisDihedralToolOptionsGroup.HudSlider_ValueChanging;
				hudHudAnalysisDihedralToolOptionsGroup.HudCurveDensity.ValueChanging += hudHudAnalysisDihedralToolOptionsGroup.HudSlider_ValueChanging;
			}
			else
			{
				hudHudAnalysisDihedralToolOptionsGroup.HudCurveColor.ValueChanged -= hudHudAnalysisDihedralToolOptionsGroup.HudCurveColor_ValueChanged;
				hudHudAnalysisDihedralToolOptionsGroup.HudCurveScale.ValueChanging -= hudHudAnalysisDihedralToolOptionsGroup.HudSlider_ValueChanging;
				hudHudAnalysisDihedralToolOptionsGroup.HudCurveDensity.ValueChanging -= hudHudAnalysisDihedralToolOptionsGroup.HudSlider_ValueChanging;
				hudHudAnalysisDihedralToolOptionsGroup.Dispose();
				hudHudAnalysisDihedralToolOptionsGroup = null;
			}
		}

		public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{
		}

		/// <summary>
		/// As the other analysis tools: with WPF options a group of this tool is made per enable and
		/// disposed on disable; otherwise the shared panel gives the options.
		/// </summary>
		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
			{
				if (IncubatorOptions.UseWPFToolOptions)
					options = new AnalysisDihedralToolOptionsGroup(optionsPanel, this, Window);
				else
				{
					AnalysisToolsOptionsPanel panel = AnalysisToolsOptionsPanel.Instance;
					panel.Update(Window, this);
					options = panel;
				}
			}
			else if (options is AnalysisDihedralToolOptionsGroup group)
			{
				group.Dispose();
				options = null;
			}
		}

		public IAnalysisDihedralOptions OptionsGroup => options;

		/// <summary>
		/// Null whenever the options are a WPF group rather than the shared panel.
		/// </summary>
		public WinForms.UserControl OptionsPanel
		{
			get
			{
				return options as AnalysisToolsOptionsPanel;
			}
		}

		public string OptionsPanelName
		{
			get
			{
				return Resources.AnalysisToolsOptionsTitle;
			}
		}

		public event EventHandler PanelChanged;

		protected virtual void OnPanelChanged()
		{
			if (this.PanelChanged != null)
			{
				this.PanelChanged(this, EventArgs.Empty);
			}
		}

		public void InvalidateDrawInfo()
		{
			edgesDrawInfoTable.Invalidate();
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// Acts only on a real change, so subscriptions and the post filter are never added
				// twice or removed twice.
				if (value != IsEnabled)
				{
					base.IsEnabled = value;
					toolGuideCommands.Clear();
					// Only this branch passes toolGuideCommands, so the tool guide gets the repair
					// button only while this option is on.
					if (IncubatorOptions.ShowDihedralAngleFixOption)
					{
						UICommandHelper.SetCommandHandlers("ToolGuideAnalysisDihedralRepair", ExecuteRepairDihedral, UpdateRepairDihedral, value, toolGuideCommands);
					}
					else
					{
						UICommandHelper.SetCommandHandlers("ToolGuideAnalysisDihedralRepair", ExecuteRepairDihedral, UpdateRepairDihedral, value);
					}
					EnableHandler(handler, value);
					IInteractionWindow window = base.Window;
					// On enable, the post filter is pushed before the table is built from the
					// current selection. On disable, the table is cleared first and the filter is
					// popped last, in the reverse order of the push.
					if (value)
					{
						((IHasSelectionPostFilters)window).PushSelectionPostFilter(this, true);
						UpdateObjectsList();
						window.SelectionChanged += SelectionChanged;
						((SessionCore.ISessionCore)Session.Current).Updated += SessionUpdated;
					}
					else
					{
						DisposeRendering();
						window.SelectionChanged -= SelectionChanged;
						((SessionCore.ISessionCore)Session.Current).Updated -= SessionUpdated;
						((IHasSelectionPostFilters)window).PopSelectionPostFilter(this, true);
					}
				}
			}
		}

		public override ToolSectionRequirement SectionRequirement => ToolSectionRequirement.HidePreConstructionGeometry;

		/// <summary>
		/// Edges are always accepted here. Bodies are accepted only when they are not lightweight,
		/// and every other target is rejected.
		/// </summary>
		public virtual bool IsValid(IEvaluation target, bool preselection)
		{
			if (!(target is INominalEdge))
			{
				INominalBody iNominalBody = target as INominalBody;
				return iNominalBody != null && !iNominalBody.IsLightweight;
			}
			return true;
		}

		/// <summary>
		/// Draws the base rendering first and then the dihedral overlay over it. The overlay
		/// expects the graphics to be a GraphicsScene.
		/// </summary>
		bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
		{
			base.Render(graphics, pixelSize, highLight);
			(graphics as GraphicsScene).DrawAnalysisDihedral((AnalysisEdgesDihedralDrawInfo)edgesDrawInfoTable, options);
			return true;
		}

		/// <summary>
		/// A preselected body adds or removes all of its edges at once, following the window's
		/// control-selection state. Any other preselection is handed to the host window's normal
		/// selection handling.
		/// </summary>
		public void Click()
		{
			if (((IHasSelection)base.CurrentContext).Preselection is INominalBody body)
			{
				ICollection<SelectionPoint> selection = SelectionHelper.IncrementSelection(((IHasSelection)base.CurrentContext).SelectionPoints, ((IHostWindow)base.Window).ControlSelection, new CollectionConverter<INominalEdge, IEvaluation>(body.Edges), out var _);
				((IHasSelection)base.CurrentContext).SelectionPoints = selection;
			}
			else
			{
				((IHostWindow)base.Window).HandleSelection(base.CurrentContext);
			}
		}

		/// <summary>
		/// Rebuilds the table and redraws when it is non-empty. It also clears and redraws when the
		/// selection just became empty, but skips the redraw when the table was empty before and
		/// after.
		/// </summary>
		private void SelectionChanged(object sender, SelectionEventArgs e)
		{
			bool wasEmpty = edgesDrawInfoTable.IsEmpty;
			if (UpdateObjectsList())
			{
				((IHostWindow)base.Window).UpdateScenes(UpdateSceneType.AllSelectionChanges, false, false);
			}
			else if (!wasEmpty)
			{
				DisposeRendering();
				((IHostWindow)base.Window).UpdateScenes(UpdateSceneType.AllSelectionChanges, false, false);
			}
		}

		/// <summary>
		/// Every session update rebuilds the table and redraws, because edited geometry can change
		/// the angles.
		/// </summary>
		private void SessionUpdated(object sender, EventArgs eventArgs)
		{
			UpdateObjectsList();
			((IHostWindow)base.Window).UpdateScenes(UpdateSceneType.AllSelectionChanges, false, false);
		}

		/// <summary>
		/// The parent body is read before the edge is mapped to its master occurrence. Draw info
		/// found in the old table is moved into tmpEdges and removed from the old table. Example:
		/// the same edge selected twice first has its old entry moved; the second call then finds
		/// no old entry, and ContainsKey stops a second EdgeDrawInfo from being made.
		/// </summary>
		private void UpdateEdgeList(INominalEdge edge, Dictionary<IDesignBody, Dictionary<IDesignEdge, AnalysisDihedralEdgeDrawInfo>> tmpEdges)
		{
			INominalBody parent = edge.Parent;
			edge = Occurrence.GetMaster(edge);
			if (edgesDrawInfoTable.Edges.TryGetValue((IDesignBody)parent, out var oldBodyEdges) && oldBodyEdges.TryGetValue((IDesignEdge)edge, out var drawInfo))
			{
				if (!tmpEdges.TryGetValue((IDesignBody)parent, out var bodyEdges))
				{
					bodyEdges = new Dictionary<IDesignEdge, AnalysisDihedralEdgeDrawInfo>();
					tmpEdges.Add((IDesignBody)parent, bodyEdges);
				}
				bodyEdges.Add((IDesignEdge)edge, drawInfo);
				oldBodyEdges.Remove((IDesignEdge)edge);
			}
			else
			{
				if (!tmpEdges.TryGetValue((IDesignBody)parent, out var newBodyEdges))
				{
					newBodyEdges = new Dictionary<IDesignEdge, AnalysisDihedralEdgeDrawInfo>();
					tmpEdges.Add((IDesignBody)parent, newBodyEdges);
				}
				if (!newBodyEdges.ContainsKey((IDesignEdge)edge))
				{
					drawInfo = new EdgeDrawInfo();
					newBodyEdges.Add((IDesignEdge)edge, drawInfo);
				}
			}
		}

		/// <summary>
		/// Builds a fresh body-to-edge map from the current selection, showing the wait cursor only
		/// when there is something to scan. It returns true when at least one body got entries.
		/// </summary>
		private bool UpdateObjectsList()
		{
			Dictionary<IDesignBody, Dictionary<IDesignEdge, AnalysisDihedralEdgeDrawInfo>> dictionary = new Dictionary<IDesignBody, Dictionary<IDesignEdge, AnalysisDihedralEdgeDrawInfo>>();
			if (((IHasSelection)base.CurrentContext).SelectionPoints.Count > 0)
			{
				using (new SetWaitCursor(true))
				{
					foreach (SelectionPoint selectionPoint in ((IHasSelection)base.CurrentContext).SelectionPoints)
					{
						if (selectionPoint.Target is INominalEdge edge)
						{
							UpdateEdgeList(edge, dictionary);
							continue;
						}
						if (selectionPoint.Target is INominalBody iNominalBody)
						{
							foreach (INominalEdge bodyEdge in iNominalBody.Edges)
							{
								UpdateEdgeList(bodyEdge, dictionary);
							}
							continue;
						}
					}
				}
			}
			// By this point, reused draw infos have already been taken out of the old maps by
			// UpdateEdgeList, so clearing does not affect entries that are still selected.
			edgesDrawInfoTable.Clear();
			edgesDrawInfoTable.Edges = dictionary;
			selectionUpdateState = ((IHasSelection)base.CurrentContext).SelectionUpdateState;
			return dictionary.Count > 0;
		}

		private void DisposeRendering()
		{
			edgesDrawInfoTable.Clear();
		}

		/// <summary>
		/// Runs only while the tool is active. A null from TryCreate means the root selection
		/// cannot be repaired, and nothing is executed.
		/// </summary>
		public void ExecuteRepairDihedral(object sender, UICommandEventArgs e)
		{
			if (base.IsActive)
			{
				DihedralRepairCommand dihedralRepairCommand = DihedralRepairCommand.TryCreate(base.Window, ((IHasRootContext)base.Window).RootContext.Selection);
				if (dihedralRepairCommand != null)
				{
					Session.Current.ExecuteCommand(dihedralRepairCommand);
				}
			}
		}

		/// <summary>
		/// Builds a trial command from the root selection just to decide whether the button is
		/// enabled. The button is never shown as checked.
		/// </summary>
		private void UpdateRepairDihedral(object sender, EventArgs e)
		{
			if (base.IsActive)
			{
				(sender as UICommand).Checked = false;
				(sender as UICommand).Enabled = (DihedralRepairCommand.TryCreate(base.Window, ((IHasRootContext)base.Window).RootContext.Selection) != null);
			}
		}

		public void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			dialog.AddButtons(toolGuideCommands);
		}

		public bool Locked => false;

		public event EventHandler Reset;

		public void OnReset()
		{
			if (this.Reset != null)
			{
				this.Reset(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Rebuilds the table first when the selection changed since the last build. Graphics that
		/// are not a GraphicsScene give false, with min and max both set to 0.
		/// </summary>
		public bool TryGetMinMaxDihedral(IGraphics graphics, out double min, out double max)
		{
			if (selectionUpdateState != ((IHasSelection)base.CurrentContext).SelectionUpdateState)
			{
				UpdateObjectsList();
			}
			if (graphics is GraphicsScene scene)
			{
				return edgesDrawInfoTable.TryGetMinMax(scene, options, out min, out max);
			}
			min = (max = 0.0);
			return false;
		}

		string IHasToolHints.Hint => HintResources.AnalysisDihedralSelectEdge;

		bool IAnalysisTool.DrawSelected => true;
	}
}
