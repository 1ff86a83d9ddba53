/*
 * Shows curvature for the faces, edges and sketch curves in the current selection, drawn as extra
 * graphics in the window. Each selection change or session update rebuilds two nested tables of
 * draw info from the selection points: faces grouped by body, and edges grouped by parent. Draw
 * info for items that stay selected is carried over, and the rest is disposed. Enabling the tool
 * builds the tables first and then subscribes to window, session and device events; disabling
 * reverses this. Rendering draws a table only when it has entries and its option set has been
 * supplied by InitializeToolOptions.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DxWrapper;
using OblaLio;
using OblaLio.Properties;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	public class AnalysisCurvatureTool : WindowTool, IHasHudViewModelInfo, IHasToolOptions, ISelectionPostFilter, ICustomRender, IAnalysisCurvatureTool, IAnalysisTool, IHasToolHints
	{
		internal class FaceDrawInfo : AnalysisFaceCurvatureDrawInfo
		{
		}

		internal class EdgeDrawInfo : AnalysisCurvatureEdgeDrawInfo
		{
		}

		internal class FacesDrawInfo : AnalysisFacesCurvatureDrawInfo
		{
		}

		internal class EdgesDrawInfo : AnalysisEdgesCurvatureDrawInfo
		{
		}

		/// <summary>
		/// Turns a pickbox selection into curvature targets. A picked body is expanded into its
		/// faces and/or edges according to the window filter settings, and is never added itself. A
		/// face, edge or sketch curve is kept only when its own filter is on.
		/// </summary>
		private class InterferencePickboxPlugin : PickboxPlugin
		{
			private readonly AnalysisCurvatureTool tool;

			public InterferencePickboxPlugin(AnalysisCurvatureTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
				: base(tool, pickBoxFilter, showDelegate, true)
			{
				this.tool = tool;
			}

			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				List<IEvaluation> list = new List<IEvaluation>();
				foreach (SelectionPoint item in pickboxSelection)
				{
					if (!item.IsEmpty)
					{
						FilterSettings filterSettings = base.Window.FilterSettings;
						IEvaluation target = item.Target;
						INominalBody nominalBody = target as INominalBody;
						if (nominalBody != null)
						{
							if (filterSettings.Face)
							{
								// A body adds all its faces and all its edges when both filters
								// are on. When neither filter is on, it adds nothing.
								list.AddRange(new CollectionConverter<INominalFace, IEvaluation>(nominalBody.Faces));
							}
							if (filterSettings.Edge)
							{
								list.AddRange(new CollectionConverter<INominalEdge, IEvaluation>(nominalBody.Edges));
							}
						}
						else
						{
							INominalFace nominalFace = target as INominalFace;
							if (nominalFace != null && filterSettings.Face)
							{
								list.Add(nominalFace);
								continue;
							}
							INominalEdge nominalEdge = target as INominalEdge;
							if (nominalEdge != null && filterSettings.Edge)
							{
								list.Add(nominalEdge);
								continue;
							}
							ISketchCurve sketchCurve = target as ISketchCurve;
							if (sketchCurve != null && filterSettings.SketchCurve)
							{
								list.Add(sketchCurve);
							}
						}
					}
				}
				// The converted picks are merged with the selection that existed before the
				// pickbox and written back to the tool's context. The next SelectionChanged then
				// rebuilds the draw tables.
				tool.CurrentContext.SelectionPoints = MergeSelection(originalSelection, SelectionPoint.CreateCollection(list, null));
			}
		}

		private HudAnalysisEdgeCurvatureToolOptionsGroup hudAnalysisEdgeCurvatureToolOptionsGroup;

		private HudAnalysisFaceCurvatureToolOptionsGroup hudAnalysisFaceCurvatureToolOptionsGroup;

		private IAnalysisFaceCurvatureOptions faceOptions;

		private IAnalysisEdgeCurvatureOptions edgeOptions;

		/// <summary>
		/// Both tables are readonly and live as long as the tool. UpdateObjectsList swaps only
		/// their Faces and Edges dictionaries.
		/// </summary>
		private readonly FacesDrawInfo faceDrawInfoTable;

		private readonly EdgesDrawInfo edgeDrawInfoTable;

		private readonly AnalysisCurvatureToolHandler handler;

		public AnalysisCurvatureTool(IInteractionWindow window)
			: base(window)
		{
			faceDrawInfoTable = new FacesDrawInfo();
			edgeDrawInfoTable = new EdgesDrawInfo();
			handler = new AnalysisCurvatureToolHandler(window, this);
			RegisterPlugin(new InterferencePickboxPlugin(this, PickBoxFilter.Bodies | PickBoxFilter.Faces | PickBoxFilter.Edges | PickBoxFilter.Sketches, null));
		}

		private SelectionUpdateState selectionUpdateState;

		public string CommandName
		{
			get
			{
				return "AnalysisCurvature";
			}
		}

		public string ToolState
		{
			get
			{
				return string.Empty;
			}
		}

		public IList<UICommand> GestureHints
		{
			get
			{
				return EmptyCollection<UICommand>.Default.ToList();
			}
		}

		/// <summary>
		/// On enable, the edge and face HUD groups are created and their slider and colour events
		/// are wired. A disable call assumes an earlier enable, because it dereferences both
		/// groups. Handlers are detached before each group is disposed and nulled.
		/// </summary>
		public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			if (enable)
			{
				hudAnalysisEdgeCurvatureToolOptionsGroup = new HudAnalysisEdgeCurvatureToolOptionsGroup(extended, this);
				hudAnalysisEdgeCurvatureToolOptionsGroup.AddInputControls(extended, this);
				hudAnalysisEdgeCurvatureToolOptionsGroup.HudCurveScale.ValueChanging += hudAnalysisEdgeCurvatureToolOptionsGroup.HudSlider_ValueChanging;
				hudAnalysisEdgeCurvatureToolOptionsGroup.HudCurveDensity.ValueChanging += hudAnalysisEdgeCurvatureToolOptionsGroup.HudSlider_ValueChanging;
				hudAnalysisEdgeCurvatureToolOptionsGroup.HudCurveColor.ValueChanged += hudAnalysisEdgeCurvatureToolOptionsGroup.HudCurveColor_ValueChanged;
				hudAnalysisFaceCurvatureToolOptionsGroup = new HudAnalysisFaceCurvatureToolOptionsGroup(extended, this);
				hudAnalysisFaceCurvatureToolOptionsGroup.AddInputControls(extended);
				hudAnalysisFaceCurvatureToolOptionsGroup.HudMaxColor.ValueChanged += hudAnalysisFaceCurvatureToolOptionsGroup.HudFaceColor_ValueChanged;
				hudAnalysisFaceCurvatureToolOptionsGroup.HudMinColor.ValueChanged += hudAnalysisFaceCurvatureToolOptionsGroup.HudFaceColor_ValueChanged;
			}
			else
			{
				hudAnalysisEdgeCurvatureToolOptionsGroup.HudCurveScale.ValueChanging -= hudAnalysisEdgeCurvatureToolOptionsGroup.HudSlider_ValueChanging;
				hudAnalysisEdgeCurvatureToolOptionsGroup.HudCurveDensity.ValueChanging -= hudAnalysisEdgeCurvatureToolOptionsGroup.HudSlider_ValueChanging;
				hudAnalysisEdgeCurvatureToolOptionsGroup.HudCurveColor.ValueChanged -= hudAnalysisEdgeCurvatureToolOptionsGroup.HudCurveColor_ValueChanged;
				hudAnalysisEdgeCurvatureToolOptionsGroup.Dispose();
				hudAnalysisEdgeCurvatureToolOptionsGroup = null;
				hudAnalysisFaceCurvatureToolOptionsGroup.HudMaxColor.ValueChanged -= hudAnalysisFaceCurvatureToolOptionsGroup.HudFaceColor_ValueChanged;
				hudAnalysisFaceCurvatureToolOptionsGroup.HudMinColor.ValueChanged -= hudAnalysisFaceCurvatureToolOptionsGroup.HudFaceColor_ValueChanged;
				hudAnalysisFaceCurvatureToolOptionsGroup.Dispose();
				hudAnalysisFaceCurvatureToolOptionsGroup = null;
			}
		}

		/// <summary>
		/// As the other analysis tools: with WPF options the face and edge groups are made per
		/// enable and disposed on disable; otherwise the shared panel gives both option sets.
		/// </summary>
		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
			{
				if (IncubatorOptions.UseWPFToolOptions)
				{
					faceOptions = new AnalysisFaceCurvatureToolOptionsGroup(optionsPanel, this, Window);
					edgeOptions = new AnalysisEdgeCurvatureToolOptionsGroup(optionsPanel, this, Window);
				}
				else
				{
					AnalysisToolsOptionsPanel panel = AnalysisToolsOptionsPanel.Instance;
					panel.Update(Window, this);
					faceOptions = panel;
					edgeOptions = panel;
				}
			}
			else
			{
				if (faceOptions is AnalysisFaceCurvatureToolOptionsGroup faceGroup)
				{
					faceGroup.Dispose();
					faceOptions = null;
				}
				if (edgeOptions is AnalysisEdgeCurvatureToolOptionsGroup edgeGroup)
				{
					edgeGroup.Dispose();
					edgeOptions = null;
				}
			}
		}

		public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{
		}

		public IAnalysisEdgeCurvatureOptions EdgeOptions
		{
			get
			{
				return edgeOptions;
			}
		}

		public IAnalysisFaceCurvatureOptions FaceOptions
		{
			get
			{
				return faceOptions;
			}
		}

		/// <summary>
		/// Non-null only when the shared panel supplied the options; it is null for WPF groups or
		/// before any options exist.
		/// </summary>
		public UserControl OptionsPanel
		{
			get
			{
				return faceOptions as AnalysisToolsOptionsPanel;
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

		/// <summary>
		/// Outer key is the face's parent body. Inner key is the master face, so each face appears
		/// once per body however many times it is selected.
		/// </summary>
		private Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisFaceCurvatureDrawInfo>> Faces
		{
			get
			{
				return faceDrawInfoTable.Faces;
			}
			set
			{
				faceDrawInfoTable.Faces = value;
			}
		}

		/// <summary>
		/// Outer key is the edge's body or the sketch curve's grandparent. Inner key is the master
		/// edge or curve.
		/// </summary>
		private Dictionary<IEvaluation, Dictionary<IEvaluation, AnalysisCurvatureEdgeDrawInfo>> Edges
		{
			get
			{
				return edgeDrawInfoTable.Edges;
			}
			set
			{
				edgeDrawInfoTable.Edges = value;
			}
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// Returning early on an unchanged value keeps event handlers from being subscribed
				// twice or removed when never added.
				if (value == IsEnabled)
				{
					return;
				}
				base.IsEnabled = value;
				EnableHandler(handler, value);
				IInteractionWindow window = base.Window;
				if (value)
				{
					// The tables are built before the selection handler is attached, so the first
					// frame already shows curvature for whatever was selected when the tool
					// started.
					UpdateObjectsList();
					window.PushSelectionPostFilter(this, true);
					window.SelectionChanged += SelectionChanged;
					Session.Current.Updated += SessionUpdated;
					DxWrapper.Device.DeviceLost += Device_DeviceLost;
				}
				else
				{
					// Draw info is released before unsubscribing, so no handler can rebuild tables
					// after disposal.
					DisposeRendering();
					window.SelectionChanged -= SelectionChanged;
					Session.Current.Updated -= SessionUpdated;
					DxWrapper.Device.DeviceLost -= Device_DeviceLost;
					window.PopSelectionPostFilter(this, true);
				}
			}
		}

		private void Device_DeviceLost(DeviceResetType resetType)
		{
			// Only face graphics depend on the lost device here; edge draw info is left alone.
			faceDrawInfoTable.InvalidateFaceCurvatureGraphics();
		}

		public override ToolSectionRequirement SectionRequirement
		{
			get
			{
				return ToolSectionRequirement.Required;
			}
		}

		public virtual bool IsValid(IEvaluation target, bool preselection)
		{
			return target is INominalEdge || target is INominalFace || target is INominalBody || target is ISketchCurve;
		}

		bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
		{
			base.Render(graphics, pixelSize, highLight);
			GraphicsScene graphicsScene = graphics as GraphicsScene;
			// The graphics object is cast with "as". Drawing happens only when a table has entries
			// and its options exist, so nothing is drawn before InitializeToolOptions has run.
			if (Faces.Count > 0 && faceOptions != null)
			{
				graphicsScene.DrawAnalysisFaceCurvature(faceDrawInfoTable, faceOptions);
			}
			if (Edges.Count > 0 && edgeOptions != null)
			{
				graphicsScene.DrawAnalysisEdgeCurvature(edgeDrawInfoTable, edgeOptions);
			}
			return true;
		}

		public void Click()
		{
			// A click on anything other than a body uses the window's normal selection handling.
			if (!(base.CurrentContext.Preselection is INominalBody nominalBody))
			{
				base.Window.HandleSelection(base.CurrentContext);
				return;
			}
			IHasSelection currentContext = base.CurrentContext;
			IHostWindow window = (IHostWindow)base.Window;
			ICollection<IEvaluation> second = new CollectionConverter<INominalFace, IEvaluation>(nominalBody.Faces);
			ICollection<IEvaluation> second2 = new CollectionConverter<INominalEdge, IEvaluation>(nominalBody.Edges);
			// A body click toggles all its faces and edges into the selection, without checking
			// filter settings. ControlSelection passes the window's modifier state to the
			// increment.
			currentContext.SelectionPoints = SelectionHelper.IncrementSelection(base.CurrentContext.SelectionPoints, window.ControlSelection, CompoundCollection<IEvaluation>.Create(second, second2), out var _);
		}

		private void SelectionChanged(object sender, SelectionEventArgs e)
		{
			// This is captured before the rebuild, because UpdateObjectsList replaces both tables.
			// Without it, the tool could not tell that curvature shown earlier now needs erasing.
			bool hadItems = Faces.Count > 0 || Edges.Count > 0;
			if (UpdateObjectsList())
			{
				base.Window.UpdateScenes();
			}
			else if (hadItems)
			{
				DisposeRendering();
				base.Window.UpdateScenes();
			}
		}

		private void SessionUpdated(object sender, EventArgs eventArgs)
		{
			// Geometry may have changed, so the tables are rebuilt and the scene is always
			// redrawn, even when nothing is selected.
			UpdateObjectsList();
			base.Window.UpdateScenes();
		}

		private void UpdateFaceList(INominalFace face, Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisFaceCurvatureDrawInfo>> tmpFaces)
		{
			// The parent must be an IDesignBody or the cast throws. The body key comes from the
			// face itself, while the inner key is the master from Occurrence.GetMaster.
			IDesignBody parent = (IDesignBody)face.Parent;
			IDesignFace key = (IDesignFace)Occurrence.GetMaster(face);
			AnalysisFaceCurvatureDrawInfo analysisFaceCurvatureDrawInfo = null;
			// A face already in the old table has its draw info moved to the new table and removed
			// from the old one. Whatever is left in the old table is what DisposeRendering later
			// releases. An empty body entry is removed as well.
			if (Faces.TryGetValue(parent, out var value) && value.TryGetValue(key, out analysisFaceCurvatureDrawInfo))
			{
				if (!tmpFaces.TryGetValue(parent, out var value2))
				{
					value2 = new Dictionary<IDesignFace, AnalysisFaceCurvatureDrawInfo>();
					tmpFaces.Add(parent, value2);
				}
				value2.Add(key, analysisFaceCurvatureDrawInfo);
				value.Remove(key);
				if (value.Count == 0)
				{
					Faces.Remove(parent);
				}
				return;
			}
			// A face not in the old table gets fresh draw info. A second selection point for the
			// same face finds it already in tmpFaces and is skipped, so duplicates add nothing.
			// Face curvature is invalidated only when a new entry is created.
			if (!tmpFaces.TryGetValue(parent, out var value3))
			{
				value3 = new Dictionary<IDesignFace, AnalysisFaceCurvatureDrawInfo>();
				tmpFaces.Add(parent, value3);
			}
			if (!value3.ContainsKey(key))
			{
				analysisFaceCurvatureDrawInfo = new FaceDrawInfo();
				value3.Add(key, analysisFaceCurvatureDrawInfo);
				faceDrawInfoTable.InvalidateFaceCurvature();
			}
		}

		private void UpdateEdgeList(IEvaluation edge, Dictionary<IEvaluation, Dictionary<IEvaluation, AnalysisCurvatureEdgeDrawInfo>> tmpEdges)
		{
			IEvaluation key;
			// Anything that is not an IDesignEdge is treated as a sketch curve here and grouped
			// under its parent's parent. The key is taken before the master lookup, so it comes
			// from the selected item itself.
			if (edge is IDesignEdge designEdge)
			{
				key = designEdge.Parent;
			}
			else
			{
				key = ((IEvaluation)((ISketchCurve)edge).Parent).Parent;
			}
			edge = Occurrence.GetMaster(edge);
			AnalysisCurvatureEdgeDrawInfo analysisCurvatureEdgeDrawInfo = null;
			// This reuses edge draw info the same way as faces. An emptied inner dictionary stays
			// in Edges, and DisposeRendering walks past it harmlessly.
			if (Edges.TryGetValue(key, out var value) && value.TryGetValue(edge, out analysisCurvatureEdgeDrawInfo))
			{
				if (!tmpEdges.TryGetValue(key, out var value2))
				{
					value2 = new Dictionary<IEvaluation, AnalysisCurvatureEdgeDrawInfo>();
					tmpEdges.Add(key, value2);
				}
				value2.Add(edge, analysisCurvatureEdgeDrawInfo);
				value.Remove(edge);
				return;
			}
			if (!tmpEdges.TryGetValue(key, out var value3))
			{
				value3 = new Dictionary<IEvaluation, AnalysisCurvatureEdgeDrawInfo>();
				tmpEdges.Add(key, value3);
			}
			if (!value3.ContainsKey(edge))
			{
				// Only a newly created edge entry flags the edge curvature for recomputation.
				analysisCurvatureEdgeDrawInfo = new EdgeDrawInfo();
				value3.Add(edge, analysisCurvatureEdgeDrawInfo);
				edgeDrawInfoTable.NeedUpdateEdgeCurvature = true;
			}
		}

		private bool UpdateObjectsList()
		{
			// The new tables start empty, so an empty selection leaves both empty and the method
			// returns false.
			Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisFaceCurvatureDrawInfo>> dictionary = new Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisFaceCurvatureDrawInfo>>();
			Dictionary<IEvaluation, Dictionary<IEvaluation, AnalysisCurvatureEdgeDrawInfo>> dictionary2 = new Dictionary<IEvaluation, Dictionary<IEvaluation, AnalysisCurvatureEdgeDrawInfo>>();
			if (base.CurrentContext.SelectionPoints.Count > 0)
			{
				FilterSettings filterSettings = base.Window.FilterSettings;
				// The wait cursor covers the loop, since bodies can expand into many faces and
				// edges.
				using (new SetWaitCursor(true))
				{
					foreach (SelectionPoint selectionPoint in base.CurrentContext.SelectionPoints)
					{
						// Faces are tested first, then edges, sketch curves and bodies. Each
						// selection point feeds exactly one branch.
						INominalFace nominalFace = selectionPoint.Target as INominalFace;
						if (nominalFace != null)
						{
							UpdateFaceList(nominalFace, dictionary);
							continue;
						}
						INominalEdge nominalEdge = selectionPoint.Target as INominalEdge;
						if (nominalEdge != null)
						{
							UpdateEdgeList(nominalEdge, dictionary2);
							continue;
						}
						ISketchCurve sketchCurve = selectionPoint.Target as ISketchCurve;
						if (sketchCurve != null)
						{
							UpdateEdgeList(sketchCurve, dictionary2);
							continue;
						}
						INominalBody nominalBody = selectionPoint.Target as INominalBody;
						if (nominalBody != null)
						{
							if (filterSettings.Face)
							{
								foreach (INominalFace face in nominalBody.Faces)
								{
									UpdateFaceList(face, dictionary);
								}
							}
							// Body edges are added only when the Edge filter is on, matching the
							// pickbox expansion.
							if (!filterSettings.Edge)
							{
								continue;
							}
							foreach (INominalEdge edge in nominalBody.Edges)
							{
								UpdateEdgeList(edge, dictionary2);
							}
						}
					}
				}
			}
			// An old face table is invalidated before disposal, so cached face curvature is not
			// reused for the new set.
			if (Faces.Count > 0)
			{
				faceDrawInfoTable.InvalidateFaceCurvature();
			}
			// At this point the old tables hold only entries that were not carried over, so only
			// those are disposed.
			DisposeRendering();
			Faces = dictionary;
			Edges = dictionary2;
			// The recorded state lets TryGetAbsMinMaxFaceCurvature notice a selection that changed
			// without a rebuild.
			selectionUpdateState = base.CurrentContext.SelectionUpdateState;
			// Returns true when either table has entries. For example, 0 faces and 3 edges gives
			// true, and 0 and 0 gives false.
			if (Faces.Count <= 0)
			{
				return Edges.Count > 0;
			}
			return true;
		}

		/// <summary>
		/// Face draw info is released by the table's Clear. Each edge draw info is disposed
		/// individually before Edges is emptied.
		/// </summary>
		private void DisposeRendering()
		{
			faceDrawInfoTable.Clear();
			foreach (Dictionary<IEvaluation, AnalysisCurvatureEdgeDrawInfo> value2 in Edges.Values)
			{
				if (value2.Values == null)
				{
					continue;
				}
				foreach (AnalysisCurvatureEdgeDrawInfo value in value2.Values)
				{
					value.Dispose();
				}
			}
			Edges.Clear();
		}

		public bool TryGetAbsMinMaxFaceCurvature(out double absMinFaceCurvature, out double absMaxFaceCurvature)
		{
			// A selection change that has not been processed yet triggers a rebuild first, so the
			// range reflects the current faces.
			if (selectionUpdateState != base.CurrentContext.SelectionUpdateState)
			{
				UpdateObjectsList();
			}
			if (faceDrawInfoTable.Faces.Count > 0)
			{
				absMinFaceCurvature = faceDrawInfoTable.AbsMinFaceCurvature;
				absMaxFaceCurvature = faceDrawInfoTable.AbsMaxFaceCurvature;
				return true;
			}
			// With no faces, both outputs are 0 and the result is false, so callers must check the
			// return value before using the range.
			absMinFaceCurvature = 0.0;
			absMaxFaceCurvature = 0.0;
			return false;
		}

		string IHasToolHints.Hint
		{
			get
			{
				return HintResources.AnalysisCurvaturePrimarySelect;
			}
		}

		bool IAnalysisTool.DrawSelected
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Lightweight faces are supported only while the tool is enabled.
		/// </summary>
		public override bool SupportsLightweightFaces
		{
			get
			{
				return IsEnabled;
			}
		}
	}
}
