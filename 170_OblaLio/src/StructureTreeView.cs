/*
 * Maps model evaluations to the tree node types shown in the structure panel and computes the
 * visibility check states those nodes display. TryCreateNode holds one ordered chain of type
 * tests: IsEvaluationSupported runs it only to learn whether an object matches, and CreateNode
 * runs it to build the node. Per-object visibility comes from the active interaction window's
 * overrides. GetVisibilityAndCheckState and the child enumerator store each result as a
 * (visibility, check state) pair in visibilityCache, which is emptied when
 * ShowViewSpecificDesignNodes changes or ClearVisibilityCache is called. Totals for a part tree, a
 * datum or a collection are built by folding flags for each item into a ChildStates value and
 * reducing it with ChildStates.GetState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.Structure.Nodes;
using OblaLio.UserInterface;

namespace OblaLio
{
	using CheckState = CustomTreeNode.CheckState;

	/// <summary>
	/// Tree control for one StructureViewPanel, given to the constructor, whose edit timer and
	/// delete command are driven from here.
	/// </summary>
	public class StructureTreeView : CustomTreeView
	{
		/// <summary>
		/// Runs the same chain as CreateNode without asking for a node, so both always agree on
		/// which objects are accepted; the out node is discarded.
		/// </summary>
		public bool IsEvaluationSupported(IEvaluation obj)
		{
			EvaluationNodeBase node;
			return TryCreateNode(obj, false, out node);
		}

		/// <summary>
		/// The first interface that matches decides the result, so an object implementing several
		/// of these interfaces gets the earliest branch and reordering the tests changes its node
		/// type. It returns true when the type is recognised even if node stays null, as for
		/// aligned section sub-views or the pattern case below. It returns false for unmatched
		/// objects, for notes with an unsupported parent, and for mesh aspects under a blocking.
		/// </summary>
		internal bool TryCreateNode(IEvaluation obj, bool createNode, out EvaluationNodeBase node)
		{
			// When view-specific design nodes are hidden, the object is converted to native space
			// first, and every type test below then runs on the converted object.
			if (!ShowViewSpecificDesignNodes)
				obj = EvaluationNodeBase.ConvertToNativeSpace(obj);

			node = null;
			IPart part = obj as IPart;
			if (part != null)
			{
				if (createNode)
					node = new PartNode(this, part);
				return true;
			}
			INominalThread thread = obj as INominalThread;
			if (thread != null)
			{
				if (createNode)
					node = new ThreadNode(this, thread);
				return true;
			}
			INominalMidsurfaceBody midsurface = obj as INominalMidsurfaceBody;
			if (midsurface != null)
			{
				if (createNode)
					node = new MidsurfaceBodyNode(this, midsurface);
				return true;
			}
			IDesignBody body = obj as IDesignBody;
			if (body != null)
			{
				if (createNode)
					node = new BodyNode(this, body);
				return true;
			}
			IDrawingView sketchView = obj as IDrawingView;
			if (sketchView != null)
			{
				// Aligned section sub-views count as supported but get no node, so CreateNode
				// returns null for them.
				if (createNode && !sketchView.IsAlignedSectionSubView)
					node = new DrawingViewNode(this, sketchView);
				return true;
			}
			IEvaluationPattern evalPattern = obj as IEvaluationPattern;
			if (evalPattern != null)
			{
				if (createNode)
				{
					// With this licence flag on and every evaluation in the pattern passing
					// SketchHelper.IsDCubed, the method returns true with node left null. All is
					// true for an empty sequence, so an empty pattern also takes this path when
					// the flag is set.
					if (License.Instance.IsSuperSketcherEnabled &&
					    evalPattern.AllEvaluations.All(SketchHelper.IsDCubed))
						return true;

					node = new EvaluationPatternNode(this, evalPattern);
				}
				return true;
			}
			IPartComponent component = obj as IPartComponent;
			if (component != null)
			{
				if (createNode)
				{
					// A component without a source occurrence becomes an
					// UnloadedPartComponentNode; otherwise its occurrence is shown as an ordinary
					// PartNode, as if the part had been passed directly.
					var occ = component.SourceOccurrence;
					if (occ == null)
						node = new UnloadedPartComponentNode(this, component);
					else
						node = new PartNode(this, occ);
				}
				return true;
			}
			IDatum datum = obj as IDatum;
			if (datum != null)
			{
				// A datum with at least one IDCMSketchCurveContainer child gets the
				// SuperSketcherDatumNode type instead of a plain DatumNode.
				if (createNode && datum.GetChildren<IDCMSketchCurveContainer>().Any())
					node = new SuperSketcherDatumNode(this, datum);
				else if (createNode)
					node = new DatumNode(this, datum);
				return true;
			}

			INote note = obj as INote;
			if (note != null)
			{
				// Notes are accepted only under a datum, a drawing sheet, or a dimension
				// presentation whose Dimension has a DimensionRepresentation; the null-conditional
				// makes a missing Dimension count as unsupported. Any other note returns false at
				// once, and no later type test is tried.
				var parent = note.Parent;
                var dimensionPres = parent as IDimensionPresentation;
                if (parent is IDatum || parent is IDrawingSheet || (dimensionPres != null && dimensionPres.Dimension?.DimensionRepresentation != null))
                {
	                if (createNode)
		                node = new NoteNode(this, note);
	                return true;
                }

				return false;
			}
			IBarcodeLabel barcode = obj as IBarcodeLabel;
			if (barcode != null)
			{
				if (createNode)
					node = new BarCodeNode(this, barcode);
				return true;
			}
			ISheetMetalText sheetmetalText = obj as ISheetMetalText;
			if (sheetmetalText != null)
			{
				if (createNode)
					node = SheetMetalTextNode.CreateNode(this, sheetmetalText);
				return true;
			}
			INoteFolder noteFolder = obj as INoteFolder;
			if (noteFolder != null)
			{
				if (createNode)
					node = new NoteFolderNode(this, noteFolder);
				return true;
			}
			IDatumCurveFolder datumCurveFolder = obj as IDatumCurveFolder;
			if (datumCurveFolder != null)
			{
				if (createNode)
					node = new DatumCurveFolderNode(this, datumCurveFolder);
				return true;
			}
			IDCMSketchCurveContainer sketchCurveContainer = obj as IDCMSketchCurveContainer;
			if (sketchCurveContainer != null)
			{
				if (createNode)
					node = new SuperSketchNode(this, sketchCurveContainer);
				return true;
			}

			IBarCodeFolder barCodeFolder = obj as IBarCodeFolder;
			if (barCodeFolder != null)
			{
				if (createNode)
					node = new BarCodeFolderNode(this, barCodeFolder);
				return true;
			}
			IImageFolder imageFolder = obj as IImageFolder;
			if (imageFolder != null)
			{
				if (createNode)
					node = new ImageFolderNode(this, imageFolder);
				return true;
			}
			ISheetMetalTextFolder sheetMetalTextFolder = obj as ISheetMetalTextFolder;
			if (sheetMetalTextFolder != null)
			{
				if (createNode)
					node = new SheetMetalTextFolderNode(this, sheetMetalTextFolder);
				return true;
			}
			ICrossSection crossSection = obj as ICrossSection;
			// A cross section for which GetParent<IPart> is null does not stop here but falls
			// through to the later tests.
			if (crossSection != null && crossSection.GetParent<IPart>() != null)
			{
				if (createNode)
					node = new PlanarCrossSectionNode(this, crossSection);
				return true;
			}
			IDatumLine datumLine = obj as IDatumLine;
			if (datumLine != null)
			{
				node = new DatumLineNode(this, datumLine);
				return true;
			}
			IDatumPoint datumPoint = obj as IDatumPoint;
			if (datumPoint != null)
			{
				node = new DatumPointNode(this, datumPoint);
				return true;
			}
			IMatingCondition mate = obj as IMatingCondition;
			if (mate != null)
			{
				if (createNode)
					node = new MatingConditionNode(this, mate);
				return true;
			}
			IDrawing drawing = obj as IDrawing;
			if (drawing != null)
			{
				if (createNode)
					node = new DrawingNode(this, drawing);
				return true;
			}
			IDrawingSheet sheet = obj as IDrawingSheet;
			if (sheet != null)
			{
				if (createNode)
					node = new DrawingSheetNode(this, sheet);
				return true;
			}
			ICoordinateSystem coordinateSystem = obj as ICoordinateSystem;
			if (coordinateSystem != null)
			{
				if (createNode)
					node = new CoordinateSystemNode(this, coordinateSystem);
				return true;
			}
			ISketchCurve curve = obj as ISketchCurve;
			if (curve != null)
			{
				if (createNode)
					node = new SketchCurveNode(this, curve);
				return true;
			}
			ICurveFolder curveFolder = obj as ICurveFolder;
			if (curveFolder != null)
			{
				if (createNode)
					node = new CurveFolderNode(this, curveFolder);
				return true;
			}
			ISketchCurveGroup curveGroup = obj as ISketchCurveGroup;
			if (curveGroup != null)
			{
				if (createNode)
					node = new SketchCurveGroupNode(this, curveGroup);
				return true;
			}
			IBlock block = obj as IBlock;
			if (block != null)
			{
				if (createNode)
					node = new BlockNode(this, block);
				return true;
			}

			IBlockFolder blockfolder = obj as IBlockFolder;
			if (blockfolder != null)
			{
				if (createNode)
					node = new BlockFolderNode(this, blockfolder);
				return true;
			}
			ISectionFolder sectionfolder = obj as ISectionFolder;
			if (sectionfolder != null)
			{
				if (createNode)
					node = new SectionFolderNode(this, sectionfolder);
				return true;
			}
			IBillOfMaterials bom = obj as IBillOfMaterials;
			if (bom != null)
			{
				if (createNode)
					node = new BillOfMaterialsNode(this, bom);
				return true;
			}
			IRefImage refImage = obj as IRefImage;
			if (refImage != null)
			{
				if (createNode)
					node = new RefImageNode(this, refImage);
				return true;
			}

			ISpotWeld spotWeld = obj as ISpotWeld;
			if (spotWeld != null)
			{
				if (createNode)
					node = new SpotWeldNode(this, spotWeld);
				return true;
			}

			ISpotWeldFolder sportWeldFolder = obj as ISpotWeldFolder;
			if (sportWeldFolder != null)
			{
				if (createNode)
					node = new SpotWeldFolderNode(this, sportWeldFolder);
				return true;
			}

			IDatumTarget datumTarget = obj as IDatumTarget;
			if (datumTarget != null)
			{
				if (createNode)
					node = new DatumTargetNode(this, datumTarget);
				return true;
			}

			IWeldObject weld = obj as IWeldObject;
			if (weld != null)
			{
				if (createNode)
					node = new FilletWeldNode(this, weld);
				return true;
			}

			IWeldFolder weldFolder = obj as IWeldFolder;
			if (weldFolder != null)
			{
				if (createNode)
					node = new WeldFolderNode(this, weldFolder);
				return true;
			}

			IFeature feature = obj as IFeature;
			if (feature != null)
			{
				if (createNode)
					node = new FeatureNode(this, feature);
				return true;
			}

			IDimensionRepresentation dimensionRepresentation = obj as IDimensionRepresentation;
			if (dimensionRepresentation != null)
			{
				if (createNode)
					node = new DimensionRepresentationNode(this, dimensionRepresentation);
				return true;
			}

			IDatumFeature datumFeature = obj as IDatumFeature;
			if (datumFeature != null)
			{
				if (createNode)
					node = new DatumFeatureNode(this, datumFeature);
				return true;
			}

			IDatumReferenceFrameEval datumReferenceFrame = obj as IDatumReferenceFrameEval;
			if (datumReferenceFrame != null)
			{
				if (createNode)
					node = new DatumReferenceFrameNode(this, datumReferenceFrame);
				return true;
			}

			IFeatureControlFrame featureControlFrame =
			 obj as IFeatureControlFrame;
			if (featureControlFrame != null)
			{
				if (createNode)
					node = new FeatureControlFrameNode(this, featureControlFrame);
				return true;
			}

			IGDTFolder gdtFolder = obj as IGDTFolder;
			if (gdtFolder != null)
			{
				if (createNode)
					node = new GDTFolderNode(this, gdtFolder);
				return true;
			}

			IBeam beam = obj as IBeam;
			if (beam != null)
			{
				if (createNode)
				{
					// If a sketch curve can be obtained for the beam, the node is typed on that
					// curve and also carries the beam; otherwise it is typed on the beam itself.
					ISketchCurve beamCurve;
					if (CurveFolder.TryGetSketchCurveFromBeam(beam, out beamCurve))
					{
						node = new BeamNode<ISketchCurve>(this, beamCurve, beam);
					}
					else
					{
						node = new BeamNode<IBeam>(this, beam);
					}
				}
				return true;
			}

			IBeamsFolder beamsFolder = obj as IBeamsFolder;
			if (beamsFolder != null)
			{
				if (createNode)
					node = new BeamsFolderNode(this, beamsFolder);
				return true;
			}

			IBeamProfilesFolder beamProfilesFolder = obj as IBeamProfilesFolder;
			if (beamProfilesFolder != null)
			{
				if (createNode)
					node = new BeamProfilesFolderNode(this, beamProfilesFolder);
				return true;
			}
			IMesh mesh = obj as IMesh;
			if (mesh != null)
			{
				if (createNode)
					node = new MeshNode(this, mesh);
				return true;
			}

			IPattern pattern = obj as IPattern;
			if (pattern != null)
			{
				if (createNode)
					node = new PatternNode(this, pattern);
				return true;
			}

			OblaLio.Configurations.IConfigurationSection configSection = obj as OblaLio.Configurations.IConfigurationSection;
			if (configSection != null)
			{
				if (createNode)
					node = new ConfigurationSectionNode(this, configSection);
				return true;
			}

			OblaLio.Configurations.IConfiguration config = obj as OblaLio.Configurations.IConfiguration;
			if (config != null)
			{
				if (createNode)
					node = new ConfigurationNode(this, config);
				return true;
			}

			ICustomObject customObject = obj as ICustomObject;
			if (customObject != null)
			{
				if (createNode)
					node = new CustomObjectNode(this, customObject);
				return true;
			}

			OblaLio.Annotations.IMfgCurveTable mfgCurveTable = obj as OblaLio.Annotations.IMfgCurveTable;
			if (mfgCurveTable != null)
			{
				if (createNode)
					node = new MfgCurveTableNode(this, mfgCurveTable);
				return true;
			}

			ISnippet snippet = obj as ISnippet;
			if (snippet != null)
			{
				node = new SnippetNode(this, snippet);
				return true;
			}

			IAnalysisMeshEdgeControl edgeControl = obj as IAnalysisMeshEdgeControl;
			if (edgeControl != null)
			{
				node = new AnalysisMeshEdgeControlNode(this, edgeControl);
				return true;
			}

			IAnalysisMeshFaceControl faceControl = obj as IAnalysisMeshFaceControl;
			if (faceControl != null)
			{
				node = new AnalysisMeshFaceControlNode(this, faceControl);
				return true;
			}

			IAnalysisMeshFaceStyleControl faceStyleControl = obj as IAnalysisMeshFaceStyleControl;
			if (faceStyleControl != null)
			{
				node = new AnalysisMeshFaceStyleControlNode(this, faceStyleControl);
				return true;
			}

			IAnalysisMeshBoundaryLayersControl boundaryLayersControl = obj as IAnalysisMeshBoundaryLayersControl;
			if (boundaryLayersControl != null)
			{
				node = new AnalysisMeshBoundaryLayersControlNode(this, boundaryLayersControl);
				return true;
			}

			IAnalysisMeshMatchControl matchControl = obj as IAnalysisMeshMatchControl;
			if (matchControl != null)
			{
				node = new AnalysisMeshMatchControlNode(this, matchControl);
				return true;
			}

			IAnalysisMeshAspect meshAspect = obj as IAnalysisMeshAspect;
			if (meshAspect != null)
			{
				// A mesh aspect whose parent is an IBlocking is reported as unsupported, so it
				// gets no node of its own.
				if (meshAspect.Parent is IBlocking)
					return false;
				node = new AnalysisMeshNode(this, meshAspect);
				return true;
			}

			IBlocking blocking = obj as IBlocking;
			if (blocking != null)
			{
				node = new BlockingNode(this, blocking);
				node.Collapse();
				return true;
			}

			IBlockMaterial blockMaterial = obj as IBlockMaterial;
			if (blockMaterial != null)
			{
				node = new BlockMaterialNode(this, blockMaterial);
				return true;
			}

			IBlockVolume blockVolume = obj as IBlockVolume;
			if (blockVolume != null)
			{
				node = new BlockVolumeNode(this, blockVolume);
				return true;
			}

			IBlockFace blockFace = obj as IBlockFace;
			if (blockFace != null)
			{
				node = new BlockFaceNode(this, blockFace);
				return true;
			}
            // No branch matched, so node is still null.
            return false;
		}

		/// <summary>
		/// Cached check states were computed with the override type chosen from this flag (Mixed
		/// when true, Visibility when false), so changing it empties the cache; assigning the
		/// current value keeps the cache.
		/// </summary>
		internal bool ShowViewSpecificDesignNodes
		{
			get => showViewSpecificDesignNodes;
			set
			{
				if (showViewSpecificDesignNodes == value)
					return;
				visibilityCache.Clear();
				showViewSpecificDesignNodes = value;
			}
		}

		/// <summary>
		/// Returns null both for unsupported objects and for supported objects whose branch builds
		/// no node, so callers cannot tell the two apart from the result.
		/// </summary>
		internal EvaluationNodeBase CreateNode(IEvaluation obj)
		{
			EvaluationNodeBase node;
			if (TryCreateNode(obj, true, out node))
				return node;
			return null;
		}

		public StructureViewPanel StructureView => structureView;

		#region class data

		/// <summary>
		/// Keyed by evaluation, First holds the resolved visibility (null when undetermined) and
		/// Second the check state derived from it. Entries are written by
		/// GetVisibilityAndCheckState and by the child enumerator, and they are removed only by
		/// clearing the whole dictionary.
		/// </summary>
		private Dictionary<IEvaluation, Pair<bool?, CheckState?>> visibilityCache = new Dictionary<IEvaluation, Pair<bool?, CheckState?>>();
		#endregion
		public StructureTreeView(StructureViewPanel structureView)
		{
			this.structureView = structureView;
		}

		public IPart RecentlyMadePart
		{
			get => recentlyMadePart;
			set => recentlyMadePart = value;
		}

		public bool IsRenamingNewComponent { get; set; }

		public void ClearVisibilityCache()
		{
			visibilityCache.Clear();
		}

		public IPresentation CachedPres
		{
			get => cachedPres;
			set => cachedPres = value;
		}

		public IEvalContext CachedContext
		{
			get => cachedContext;
			set => cachedContext = value;
		}

		public IDrawingView CachedSectionPathView
		{
			get => cachedSectionPathView;
			set => cachedSectionPathView = value;
		}

		/// <summary>
		/// Stored inside a WeakReference wrapper; the getter yields null when nothing has been
		/// assigned yet.
		/// </summary>
		public IInteractionWindow CachedWindow
		{
			get { return cachedWindow?.Target; }
			set { cachedWindow = new WeakReference<IInteractionWindow>(value); }
		}

		/// <summary>
		/// Lookup callback handed to AppearanceHelper so it can reuse visibilities already cached;
		/// on a miss it returns the result of TryGetHelper.Failed, and a hit returns only the
		/// visibility half of the pair.
		/// </summary>
		private bool GetCachedVisibility(IEvaluation eval, out bool? visibility)
		{
			Pair<bool?, CheckState?> info;
			if (!visibilityCache.TryGetValue(eval, out info))
				return TryGetHelper.Failed(out visibility);
			visibility = info.First;
			return true;
		}

		/// <summary>
		/// Lazy iterator: overrides and the mode are read when enumeration starts, and each child's
		/// cache entry is written only as that child is reached, so a caller that stops early
		/// leaves later children uncached. Shown view-specific nodes use the Mixed override type
		/// and all others use Visibility.
		/// </summary>
		private IEnumerable<Tuple<IEvaluation, bool?, CheckState?>> GetChildVisibilitiesAndCheckStates<TChildren>(IEvaluation parent)
			where TChildren : class, IHasVisibility
		{
			var overrides = InteractionWindow.ActiveWindow.VisualOverrides;
			var viewSpecific = ShowViewSpecificDesignNodes;
            var childVisibilities = AppearanceHelper.GetChildVisibleOverrides<TChildren>(parent, overrides,
				viewSpecific ? OverrideType.Mixed : OverrideType.Visibility, GetCachedVisibility);
			foreach (var child in childVisibilities)
			{
				var visibility = child.Item2;
				CheckState? checkState;
				if (viewSpecific)
				{
					checkState = CheckStateFromVisibility(visibility);
				}
				else
				{
					checkState = CheckStateFromVisibility(visibility);
					if (overrides != null)
					{
						// When one visibility value stands for all views, the per-view override
						// flags decide whether the checkbox must show Mixed instead.
						var state = overrides.GetAllViewSpecificOverrideTypes(child.Item1);
						// Undefined or Same keeps the plain state. Otherwise Mixed results when
						// some views are true and others false, when visibility is null but an
						// override exists, or when the overall value is contradicted somewhere;
						// for example, visibility true with FalseInSomeViews set gives Mixed
						// rather than Yes.
						if (state != ViewSpecificOverrideState.Undefined && state != ViewSpecificOverrideState.Same)
						{
							if ((state & ViewSpecificOverrideState.FalseInSomeViews) != 0 &&
							    (state & ViewSpecificOverrideState.TrueInSomeViews) != 0)
								checkState = CheckState.Mixed;
							else if (visibility == null && AppearanceHelper.ViewSpecificOverrideStateHasOverride(state))
								checkState = CheckState.Mixed;
							else if (visibility == true && (state & ViewSpecificOverrideState.FalseInSomeViews) != 0)
								checkState = CheckState.Mixed;
							else if (visibility == false && (state & ViewSpecificOverrideState.TrueInSomeViews) != 0)
								checkState = CheckState.Mixed;
						}
					}
				}
				
				// The entry is written before the yield, so it exists even if the consumer stops
				// after this child.
				visibilityCache[(IEvaluation) child.Item1] = new Pair<bool?, CheckState?>(visibility, checkState);
				yield return new Tuple<IEvaluation, bool?, CheckState?>((IEvaluation) child.Item1, visibility, checkState);
			}
		}

		/// <summary>
		/// Objects without IHasVisibility count as visible (Yes) and are never cached. A cache hit
		/// returns the stored pair unchanged; a miss resolves the value from the active window's
		/// overrides and stores it.
		/// </summary>
		private void GetVisibilityAndCheckState(IEvaluation eval, out bool? visibility, out CheckState? checkState)
		{
			var hasVisibility = eval as IHasVisibility;
			if (hasVisibility == null)
			{
				visibility = true;
				checkState = CheckStateFromVisibility(visibility);
				return;
			}

			Pair<bool?, CheckState?> info;
			if (visibilityCache.TryGetValue(eval, out info))
			{
				visibility = info.First;
				checkState = info.Second;
				return;
			}

			var overrides = InteractionWindow.ActiveWindow.VisualOverrides;
			if (ShowViewSpecificDesignNodes)
			{
				visibility = AppearanceHelper.GetVisibleOverride(hasVisibility, overrides, OverrideType.Mixed);
				checkState = CheckStateFromVisibility(visibility);
			}
			else
			{
				visibility = AppearanceHelper.GetVisibleOverride(hasVisibility, overrides, OverrideType.Visibility);
				checkState = CheckStateFromVisibility(visibility);
				if (overrides != null)
				{
					var state = overrides.GetAllViewSpecificOverrideTypes(hasVisibility);
					// Same four Mixed rules as in GetChildVisibilitiesAndCheckStates; the two
					// copies have to change together or a node would show different states
					// depending on which path filled the cache.
					if (state != ViewSpecificOverrideState.Undefined && state != ViewSpecificOverrideState.Same)
					{
						if ((state & ViewSpecificOverrideState.FalseInSomeViews) != 0 && 
							(state & ViewSpecificOverrideState.TrueInSomeViews) != 0)
							checkState = CheckState.Mixed;
						else if (visibility == null && AppearanceHelper.ViewSpecificOverrideStateHasOverride(state))
							checkState = CheckState.Mixed;
						else if (visibility == true && (state & ViewSpecificOverrideState.FalseInSomeViews) != 0)
							checkState = CheckState.Mixed;
						else if (visibility == false && (state & ViewSpecificOverrideState.TrueInSomeViews) != 0)
							checkState = CheckState.Mixed;
					}
				}
			}

			visibilityCache[eval] = new Pair<bool?, CheckState?>(visibility, checkState);
		}

		/// <summary>
		/// Maps true to Yes, false to No and null to null; a null state is later handled by the
		/// catch-all branch of CollectVisibilityStatistics.
		/// </summary>
		private static CheckState? CheckStateFromVisibility(bool? visibility)
		{
			if (!visibility.HasValue)
				return null;
			if (visibility == true)
				return CheckState.Yes;
			if (visibility == false)
				return CheckState.No;
			return null;
		}

		/// <summary>
		/// Combines an item's own state with its layer's visibility. Own Yes returns Yes whatever
		/// the layer. Own No returns NoAndNoByLayer if the layer is not visible, otherwise No. Any
		/// other own state (null or Mixed) returns NoByLayer if the layer is not visible and
		/// YesByLayer if it is. A null argument returns No.
		/// </summary>
		public CheckState GetVisibilityOrLayerVisibility(IHasLayer layered)
		{
			if (layered == null)
				return CheckState.No;
			var visibility = GetVisibilityCheckState(layered);
			bool? layerVisibility;
			// A null layer visibility counts as not visible in both tests below, because they
			// compare against true.
			if (visibility == CheckState.Yes)
				return visibility.Value;
			layerVisibility = GetVisibility(layered.Layer);
			if (visibility == CheckState.No)
			{
				if (layerVisibility != true)
					return CheckState.NoAndNoByLayer;
				return CheckState.No;
			}
			if (layerVisibility != true)
				return CheckState.NoByLayer;
			return CheckState.YesByLayer;
		}

		public CheckState? GetVisibilityCheckState(IEvaluation eval)
		{
			bool? visibility;
			CheckState? checkState;
			GetVisibilityAndCheckState(eval, out visibility, out checkState);
			return checkState;
		}

		/// <summary>
		/// The layer's resolved override visibility, falling back to its IsVisible property when
		/// the override gives null.
		/// </summary>
		public bool? GetVisibility(ILayer layer)
		{
			bool? visibility;
			CheckState? checkState;
			GetVisibilityAndCheckState(layer, out visibility, out checkState);
			return visibility ?? layer.IsVisible;
		}

		/// <summary>
		/// Accumulator in which every All flag starts true and means no item seen so far
		/// contradicts it, while MixedFound starts false. Merging with Apply(ChildStates) is a
		/// logical AND on the All flags and an OR on MixedFound, so merge order does not matter and
		/// Default leaves any value unchanged.
		/// </summary>
		private struct ChildStates
		{
			public static readonly ChildStates Default = new ChildStates
			{
				AllByLayer = true,
				AllThereByLayer = true,
				AllGoneByLayer = true,
				AllGone = true,
				AllThere = true,
				MixedFound = false
			};

			public bool AllByLayer;
			public bool AllThereByLayer;
			public bool AllGoneByLayer;
			public bool AllGone;
			public bool AllThere;
			public bool MixedFound;

			public void Apply(ChildStates other)
			{
				if (!other.AllByLayer)
					AllByLayer = false;

				if (!other.AllThereByLayer)
					AllThereByLayer = false;

				if (!other.AllGoneByLayer)
					AllGoneByLayer = false;

				if (!other.AllGone)
					AllGone = false;

				if (!other.AllThere)
					AllThere = false;

				if (other.MixedFound)
					MixedFound = true;
			}

			/// <summary>
			/// An explicit state clears all three layer flags; Yes also clears AllGone, No clears
			/// AllThere, and Mixed sets MixedFound, while the other enum values only clear the
			/// layer flags.
			/// </summary>
			public void Apply(CheckState checkState)
			{
				AllByLayer = false;
				AllThereByLayer = false;
				AllGoneByLayer = false;
				switch (checkState)
				{
					case CheckState.Yes:
						AllGone = false;
						break;
					case CheckState.No:
						AllThere = false;
						break;
					case CheckState.Mixed:
						MixedFound = true;
						break;
				}
			}

			/// <summary>
			/// An untouched Default, as from an empty set of items, falls to the second test and
			/// returns YesByLayer. A single Yes item leaves only AllThere set, so the tests fall
			/// through to the final Yes. One Yes and one unlayered No clear every flag, so the
			/// first test returns Mixed.
			/// </summary>
			public CheckState GetState()
			{
				if (MixedFound || (!AllGone && !AllThere && !AllByLayer && !AllThereByLayer && !AllGoneByLayer))
					return CheckState.Mixed;
				if (AllGone          && AllThere &&            AllByLayer && AllThereByLayer && AllGoneByLayer)
					return CheckState.YesByLayer;
				if (AllGoneByLayer   && AllGone)
					return CheckState.NoAndNoByLayer;
				if (AllGoneByLayer)
					return CheckState.NoByLayer;
				if (AllByLayer)
				{
					if (!AllGoneByLayer && !AllThereByLayer)
						return CheckState.MixedByLayer;
					if (AllThereByLayer)
						return CheckState.YesByLayer;
					return CheckState.Yes;
				}
				if (!AllGone && !AllThere)
					return CheckState.Mixed;
				if (AllGone)
					return CheckState.No;
				return CheckState.Yes;
			}
		}

		/// <summary>
		/// Follows Original links from an occurrence, adding each RootInstance to path, until it
		/// reaches an object that is not an occurrence and returns it as the master. For occurrence
		/// A whose Original is occurrence B whose Original is master M, path becomes
		/// [A.RootInstance, B.RootInstance] and M is returned. A part that is not an occurrence is
		/// returned with path unchanged.
		/// </summary>
		private static IPart GetMasterUpdatePath(IPart part, List<IInstance> path)
		{
			IPart masterPart = part;
			IOccurrence occurrence = masterPart as IOccurrence;
			if (occurrence != null)
			{
				IOccurrence nextOccurrence = occurrence;
				IEvaluation nextPart = null;
				while (nextOccurrence != null)
				{
					path.Add(nextOccurrence.RootInstance);
					nextPart = nextOccurrence.Original;
					nextOccurrence = nextPart as IOccurrence;
				}
				masterPart = (IPart)nextPart;
			}
			return masterPart;
		}

		/// <summary>
		/// Inverse of GetMasterUpdatePath: applies the path from last entry to first, so
		/// [A.RootInstance, B.RootInstance] on M gives B.RootInstance.GetOccurrence(M) and then
		/// A.RootInstance applied to that. An empty path returns the master itself.
		/// </summary>
		private static IPart GetOccurrenceFromPath(IPart master, List<IInstance> path)
		{
			IPart part = master;
			for (int i = path.Count - 1; i >= 0; i--)
			{
				IInstance component = path[i];
				part = component.GetOccurrence<IPart>(part);
			}
			return part;
		}

		/// <summary>
		/// Recursive walk over the assembly. Each component is pushed onto path, its source master
		/// is visited, and the tail is removed so path is restored for the next sibling;
		/// childStates is passed by ref and collects results from the whole tree. A concealed part
		/// counts as a single No, and while the document is incomplete only the part's own state is
		/// used, but both cases still descend into the components.
		/// </summary>
		private void CheckPartVisibilityState(IPart master, List<IInstance> path, ref ChildStates childStates)
		{
			IPart part = GetOccurrenceFromPath(master, path);
			if (part.IsConcealedInside(master))
			{
				childStates.Apply(CheckState.No);
			}
			else
			{
				if (!master.Context.Document.IsComplete)
				{
					var partCheckState = GetVisibilityCheckState(part);
					childStates.Apply(CollectVisibilityStatistics(part, partCheckState));
				}
				else
				{
					childStates.Apply(CollectChildVisibilityStatistics<INominalBody>(part));
					childStates.Apply(CollectChildVisibilityStatistics<IMesh>(part));
					childStates.Apply(CollectChildVisibilityStatistics<ICustomObject>(part));

					foreach (var container in part.GetChildren<ISketchCurveContainer>())
						childStates.Apply(CollectChildVisibilityStatistics<ISketchCurve>(container));

					childStates.Apply(CollectChildVisibilityStatistics<IRefImage>(part));
					childStates.Apply(CollectChildVisibilityStatistics<IExplicitCoordinateSystem>(part));

					// Sheet metal texts are skipped here. Every other datum contributes its own
					// state, its sketch curves if it is an IDatum with a sketch, and its notes and
					// barcode labels, following the same rules as
					// CollectDatumVisibilityStatistics.
					foreach (IDatumBase datum in part.GetChildren<IDatumBase>())
					{
						if (datum is ISheetMetalText)
							continue;

						var datumCheckState = GetVisibilityCheckState(datum);
						childStates.Apply(CollectVisibilityStatistics(datum, datumCheckState));

						IDatum simpleDatum = datum as IDatum;
						if (simpleDatum != null)
						{
							ISketch sketch = SketchHelper.GetSketch(simpleDatum);
							if (sketch != null)
								childStates.Apply(CollectChildVisibilityStatistics<ISketchCurve>(sketch));
						}

						childStates.Apply(CollectChildVisibilityStatistics<OblaLio.Annotations.INote>(datum));
						childStates.Apply(CollectChildVisibilityStatistics<OblaLio.Annotations.IBarcodeLabel>(datum));
					}
					foreach (IBlocking blocking in part.GetChildren<IBlocking>())
					{
						var blockingCheckState = GetVisibilityCheckState(blocking);
						// Unless the blocking is hidden, its state is replaced by one derived from
						// its volumes: all active gives Yes, a mix gives Mixed, and none active,
						// including no volumes at all, gives No.
						if (blockingCheckState != CheckState.No)
						{
							bool foundActive = false;
							bool foundInactive = false;
							foreach (var blockVolume in blocking.BlockVolumes)
							{
								if (blockVolume.IsActive)
									foundActive = true;
								else
									foundInactive = true;
							}
							blockingCheckState = foundActive ? (foundInactive ? CheckState.Mixed : CheckState.Yes) : CheckState.No;
						}
						// A Yes result is passed on as null, which CollectVisibilityStatistics
						// handles in its catch-all branch rather than its Yes branch.
						var blockingStats = CollectVisibilityStatistics(blocking, blockingCheckState == CheckState.Yes ? null : blockingCheckState);
						childStates.Apply(blockingStats);
					}
				}
			}

			foreach (IComponent component in master.Components)
			{
				IPart subMaster = component.Source;
				// Components without a source master are skipped, along with anything beneath
				// them.
				if (subMaster != null)
				{
					path.Add((IInstance)component);
					CheckPartVisibilityState(subMaster, path, ref childStates);
					ListHelper.RemoveTail(path);
				}
			}
		}

		/// <summary>
		/// Applies the datum rules used inside the part walk to one datum: its own state, its
		/// sketch curves and its notes and barcode labels, reduced to one CheckState.
		/// </summary>
		public CheckState CollectDatumVisibilityStatistics(IDatum datum)
		{
			var childStates = ChildStates.Default;
			var datumCheckState = GetVisibilityCheckState(datum);
			childStates.Apply(CollectVisibilityStatistics(datum, datumCheckState));
			var sketch = SketchHelper.GetSketch(datum);
			if (sketch != null)
				childStates.Apply(CollectChildVisibilityStatistics<ISketchCurve>(sketch));
			childStates.Apply(CollectChildVisibilityStatistics<INote>(datum));
			childStates.Apply(CollectChildVisibilityStatistics<IBarcodeLabel>(datum));
			return childStates.GetState();
		}

		/// <summary>
		/// Resolves the master and its occurrence path, walks the whole structure, then adds extra
		/// items for some part types. Sheet parts add each sheet metal text's folded master body,
		/// mapped to its equivalent occurrence in this part so its state is read in the same
		/// context. Structural members add each sheet metal text's note.
		/// </summary>
		public CheckState GetVisibilityState(IPart part)
		{
			ChildStates childStates = ChildStates.Default;

			List<IInstance> path = new List<IInstance>();
			IPart master = GetMasterUpdatePath(part, path);
			CheckPartVisibilityState(master, path, ref childStates);

			if (part.Type == PartType.Sheet)
			{
				foreach (ISheetMetalText sheetText in SheetMetalText.GetSheetMetalText(part))
				{
					INominalBody foldedBody = sheetText.GetFoldedMasterBody();
					if (foldedBody != null)
					{
						foldedBody = Occurrence.GetEquivalentOccurrence<INominalBody>(part, foldedBody);
						CheckState? foldedBodyCheckState = GetVisibilityCheckState(foldedBody);
						childStates.Apply(CollectVisibilityStatistics(foldedBody, foldedBodyCheckState));
					}
				}
			}
			else if (part.Type == PartType.StructuralMember)
			{
				foreach (ISheetMetalText sheetText in SheetMetalText.GetSheetMetalText(part))
				{
					IEvaluation evaluation = sheetText.Note;
					CheckState? evaluationCheckState = GetVisibilityCheckState(evaluation);
					childStates.Apply(CollectVisibilityStatistics(evaluation, evaluationCheckState));
				}
			}
			return childStates.GetState();
		}

		/// <summary>
		/// Folds every item's state into one result; an empty sequence returns YesByLayer.
		/// </summary>
		public CheckState CollectVisibilityStatistics<TEvaluation>(IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
		{
			ChildStates childStates = ChildStates.Default;
			foreach (var eval in evals)
			{
				var visibleCheckState = GetVisibilityCheckState(eval);
				childStates.Apply(CollectVisibilityStatistics(eval, visibleCheckState));
			}
			return childStates.GetState();
		}

		/// <summary>
		/// Enumerating the children here is what fills the cache for them; the third tuple item,
		/// the check state, drives the statistics.
		/// </summary>
		private ChildStates CollectChildVisibilityStatistics<TChildren>(IEvaluation parent) where TChildren : class, IHasVisibility
		{
			var checks = GetChildVisibilitiesAndCheckStates<TChildren>(parent);

			ChildStates childStates = ChildStates.Default;
			foreach (var child in checks)
			{
				var child_eval = child.Item1;
				var child_checkState = child.Item3;
				childStates.Apply(CollectVisibilityStatistics(child_eval, child_checkState));
			}
			return childStates;
		}

		/// <summary>
		/// Yes sets only the normal flags. No clears AllThere and AllByLayer; if the item has a
		/// layer that is hidden, AllThereByLayer is cleared, and otherwise AllGoneByLayer; an item
		/// without a layer clears both. Any other state clears AllThere and AllGone and does not
		/// set MixedFound. For example, a null state on a visible layer leaves AllByLayer and
		/// AllThereByLayer set, which GetState turns into YesByLayer.
		/// </summary>
		private ChildStates CollectVisibilityStatistics(IEvaluation eval, CheckState? checkState)
		{
			ChildStates childStates = ChildStates.Default;
			if (checkState == CheckState.Yes)
			{
				childStates.Apply(checkState.Value);
			}
			else if (checkState == CheckState.No)
			{
				childStates.AllThere = false;
				childStates.AllByLayer = false;
				IHasLayer hasLayer = eval as IHasLayer;
				if (hasLayer != null)
				{
					bool? layerVisibility = GetVisibility(hasLayer.Layer);
					// A null layer visibility takes the else branch and so counts like a visible
					// layer.
					if (layerVisibility.HasValue && !layerVisibility.Value)
						childStates.AllThereByLayer = false;
					else
						childStates.AllGoneByLayer = false;
				}
				else
				{
					childStates.AllGoneByLayer = false;
					childStates.AllThereByLayer = false;
				}
			}
			else
			{
				childStates.AllThere = false;
				childStates.AllGone = false;
				IHasLayer hasLayer = eval as IHasLayer;
				if (hasLayer != null)
				{
					if (GetVisibility(hasLayer.Layer).Value)
						childStates.AllGoneByLayer = false;
					else
						childStates.AllThereByLayer = false;
				}
				else
					childStates.AllGoneByLayer = false;
			}
			return childStates;
		}

		public IEnumerable<TreeNode> WalkNodes()
		{
			return WalkNodes(Nodes);
		}

		/// <summary>
		/// Depth-first, pre-order and lazy: each node is yielded before its descendants, and
		/// children are fetched only when reached.
		/// </summary>
		static IEnumerable<TreeNode> WalkNodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				yield return node;
				foreach (var child in WalkNodes(node.Nodes))
					yield return child;
			}
		}

		/// <summary>
		/// Runs the delete-selected command for the active window against this panel.
		/// </summary>
		public void OnJournalStepDeleteSelectedStructureItemsCommand()
		{
			DeleteSelectedStructureItemsCommand.Execute(InteractionWindow.ActiveWindow, structureView);
		}

		/// <summary>
		/// Returns the node's evaluation for selection, or null for any tree node that is not an
		/// EvaluationNodeBase, including a null node.
		/// </summary>
		public IEvaluation GetNodeEvaluation(TreeNode node)
		{
			var evaluationNode = node as EvaluationNodeBase;
			if (evaluationNode != null)
			return evaluationNode.GetEvaluationForSelection();
			return null;
		}

		/// <summary>
		/// Stops the panel's timerEditNode before the base handler runs, so any countdown it was
		/// running ends with this press.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			structureView.timerEditNode.Stop();
			base.OnMouseDown(e);
		}

		/// <summary>
		/// The timer is stopped here too; the node under the cursor gets DoubleClick only if it is
		/// an evaluation node, and then the base handler runs.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			structureView.timerEditNode.Stop();
			var eval = GetNodeAt(e.X, e.Y) as EvaluationNodeBase;
			if (eval != null)
				eval.DoubleClick();

			base.OnMouseDoubleClick(e);
		}

		/// <summary>
		/// Only read and written through the Cached* properties above.
		/// </summary>
		private IPresentation cachedPres;
		private IEvalContext cachedContext;
		private WeakReference<IInteractionWindow> cachedWindow;
		private IDrawingView cachedSectionPathView;

		private IPart recentlyMadePart;

		private StructureViewPanel structureView;

		/// <summary>
		/// Starts false, so by default TryCreateNode converts objects to native space and
		/// visibility uses the Visibility override type with per-view Mixed detection.
		/// </summary>
		private bool showViewSpecificDesignNodes;
	}
}
