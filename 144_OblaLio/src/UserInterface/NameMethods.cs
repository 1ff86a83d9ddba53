/*
 * Fills a registry that maps model, drawing, annotation, sheet-metal, analysis and other object
 * types to GenericNameMethods entries, each holding a singular and a plural display name from
 * NameResources. Initialize fills the shared static Manager by calling AddMethodForType once per
 * type. That helper wraps the two strings and a priority in a GenericNameMethods and passes it,
 * keyed by the type, to the inherited AddExtension. The priority counter starts at 0 and drops by
 * one per registration, so registration order alone sets each entry's priority. IEvaluation, the
 * manager's base key type, is registered last. Nothing is registered until Initialize has run.
 */
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.SheetMetal;
using Box=OblaLio.Geometry.Box;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Extension manager keyed on types, with INameMethods extensions. This class adds only the
	/// typed helper AddMethodForType and the fixed list of registrations in Initialize.
	/// </summary>
	internal class NameMethods : ExtensionManager<IEvaluation,INameMethods>
	{

		/// <summary>
		/// Single static instance that Initialize fills. It starts empty because the constructor
		/// registers nothing, so its entries exist only after Initialize has run.
		/// </summary>
		public static readonly NameMethods Manager = new NameMethods();

		/// <summary>
		/// Public and empty, so any instance made here other than Manager holds no entries until
		/// AddMethodForType is called on it.
		/// </summary>
		public NameMethods()
		{
		}

		/// <summary>
		/// Registers one name entry per listed type on Manager, in a fixed order. Each value comes
		/// from a running counter rather than a constant, so inserting, removing or moving a line
		/// shifts the priority of that entry and of every entry after it.
		/// </summary>
		public static void Initialize()
		{
			// Running priority. Each call passes the current value and then decrements it, because
			// priority-- is a post-decrement. For example, Body gets 0, Face gets -1, Edge gets
			// -2, and the final IEvaluation entry ends at -150.
			int priority = 0;
			Manager.AddMethodForType<INominalBody>(NameResources.Body, NameResources.Bodies, priority--);
			Manager.AddMethodForType<INominalFace>(NameResources.Face, NameResources.Faces, priority--);
			Manager.AddMethodForType<INominalEdge>(NameResources.Edge, NameResources.Edges, priority--);
			// IEdgePoint and IFacePoint share the EdgeVertex strings but remain separate entries
			// keyed by different types, at priorities -3 and -4.
			Manager.AddMethodForType<IEdgePoint>(NameResources.EdgeVertex, NameResources.EdgeVertices, priority--);
			Manager.AddMethodForType<IFacePoint>(NameResources.EdgeVertex, NameResources.EdgeVertices, priority--);
			
			// The blank line before this entry does not reset the counter, so Component continues
			// at -5 and Part at -6.
			Manager.AddMethodForType<IComponent>(NameResources.Component, NameResources.Components, priority--);
			Manager.AddMethodForType<IPart>(NameResources.Part, NameResources.Parts, priority--);
			// The drawing, sheet and view types take -7, -8 and -9, right before the sketch types
			// at -10 to -12.
			Manager.AddMethodForType<IDrawing>(NameResources.Drawing, NameResources.Drawings, priority--);
			Manager.AddMethodForType<Drawing.IDrawingSheet>(NameResources.DrawingSheet, NameResources.DrawingSheets, priority--);
			Manager.AddMethodForType<Drawing.IDrawingView>(NameResources.DrawingView, NameResources.DrawingViews, priority--);
			Manager.AddMethodForType<ISketchCurve>(NameResources.SketchCurve, NameResources.SketchCurves, priority--);
			Manager.AddMethodForType<ISketchCurveGroup>(NameResources.SketchCurveGroup, NameResources.SketchCurveGroups, priority--);
			Manager.AddMethodForType<Sketch.ICurvePoint>(NameResources.SketchCurvePoint, NameResources.SketchCurvePoints, priority--);
			// IDatum gets the Plane strings at -13. IDatumLine and IDatumPoint further down get
			// their own Axis and DatumPoint strings, at -19 and -20.
			Manager.AddMethodForType<IDatum>(NameResources.Plane, NameResources.Planes, priority--);
			// T carries no constraint in AddMethodForType, so any type can be passed here, whether
			// or not it is related to IEvaluation. These five transient types take -14 through
			// -18.
			Manager.AddMethodForType<TransientPlane>(NameResources.TransientPlane, NameResources.TransientPlanes, priority--);
			Manager.AddMethodForType<TransientPoint>(NameResources.TransientPoint, NameResources.TransientPoints, priority--);
			Manager.AddMethodForType<TransientLine>(NameResources.TransientLine, NameResources.TransientLines, priority--);
			Manager.AddMethodForType<TransientNominalFace>(NameResources.TransientFace, NameResources.TransientFaces, priority--);
			Manager.AddMethodForType<TransientTrimmedCurve>(NameResources.TransientCurve, NameResources.TransientCurves, priority--);
			Manager.AddMethodForType<IDatumLine>(NameResources.Axis, NameResources.Axes, priority--);
			Manager.AddMethodForType<IDatumPoint>(NameResources.DatumPoint, NameResources.DatumPoints, priority--);
			Manager.AddMethodForType<ICoordinateSystem>(NameResources.CoordinateSystem, NameResources.CoordinateSystems, priority--);
			Manager.AddMethodForType<ICoordinateSystemAxis>(NameResources.CoordinateSystemAxis, NameResources.CoordinateSystemAxes, priority--);
			
			// The flag only chooses which string pair INote gets. Both branches register the same
			// type with one decrement, so INote gets -23 either way and no later priority depends
			// on the flag.
			if (IncubatorOptions.ValdanoMark)
			{
				Manager.AddMethodForType<INote>(NameResources.ValdanoNote, NameResources.ValdanoNotes,
				                                priority--);
			}
			else
			{
				Manager.AddMethodForType<INote>(NameResources.Note, NameResources.Notes,
				                                priority--);
			}
			// Numbering resumes at -24 after the INote branch, whichever branch ran.
			Manager.AddMethodForType<IRefImage>(NameResources.Image, NameResources.Images, priority--);
			Manager.AddMethodForType<IBeam>(NameResources.Beam, NameResources.Beams, priority--);
			Manager.AddMethodForType<IBeamPoint>(NameResources.BeamPoint, NameResources.BeamPoints, priority--);
			Manager.AddMethodForType<IBolt>(NameResources.Bolt, NameResources.Bolts, priority--);
			// The sheet-metal entries from the bend down to the panel bend take consecutive
			// priorities, -28 through -43, in the order listed.
			Manager.AddMethodForType<ISheetMetalJunction>(NameResources.SheetMetalBend, NameResources.SheetMetalBends, priority--);
			Manager.AddMethodForType<ISheetMetalBendRelief>(NameResources.SheetMetalBendRelief, NameResources.SheetMetalBendReliefs, priority--);
			Manager.AddMethodForType<ISheetMetalCornerRelief>(NameResources.SheetMetalCornerRelief, NameResources.SheetMetalCornerReliefs, priority--);
			Manager.AddMethodForType<ISheetMetalJoggle>(NameResources.SheetMetalJoggle, NameResources.SheetMetalJoggles, priority--);
			Manager.AddMethodForType<ISheetMetalForm>(NameResources.SheetMetalForm, NameResources.SheetMetalForms, priority--);
			Manager.AddMethodForType<ISheetMetalNotch>(NameResources.SheetMetalNotch, NameResources.SheetMetalNotches, priority--);
			Manager.AddMethodForType<ISheetMetalBead>(NameResources.SheetMetalBead, NameResources.SheetMetalBeads, priority--);
			Manager.AddMethodForType<ISheetMetalHem>(NameResources.SheetMetalHem, NameResources.SheetMetalHems, priority--);
			Manager.AddMethodForType<ISheetMetalGusset>(NameResources.SheetMetalGusset, NameResources.SheetMetalGussets, priority--);
			Manager.AddMethodForType<ISheetMetalMarker>(NameResources.SheetMetalMarker, NameResources.SheetMetalMarkers, priority--);
			Manager.AddMethodForType<ISheetMetalTab>(NameResources.SheetMetalTab, NameResources.SheetMetalTabs, priority--);
			Manager.AddMethodForType<ISheetMetalHinge>(NameResources.SheetMetalHinge, NameResources.SheetMetalHinges, priority--);
			Manager.AddMethodForType<ISheetMetalCrossBreak>(NameResources.SheetMetalCrossBreak, NameResources.SheetMetalCrossBreaks,
				priority--);
			Manager.AddMethodForType<ISheetMetalMiter>(NameResources.SheetMetalMiter, NameResources.SheetMetalMiters, priority--);
			Manager.AddMethodForType<ISheetMetalMiterCorner>(NameResources.SheetMetalMiterCorner, NameResources.SheetMetalMiterCorners, priority--);
			Manager.AddMethodForType<ISheetMetalPanelBend>(NameResources.SheetMetalPanelBend, NameResources.SheetMetalPanelBends, priority--);
			// IPattern and IEvaluationPattern share the Pattern strings but stay separate entries,
			// at -44 and -46, with IPatternMemberBase at -45 between them.
			Manager.AddMethodForType<IPattern>(NameResources.Pattern, NameResources.Patterns, priority--);
			Manager.AddMethodForType<IPatternMemberBase>(NameResources.PatternMember, NameResources.PatternMembers, priority--);
			Manager.AddMethodForType<IEvaluationPattern>(NameResources.Pattern, NameResources.Patterns, priority--);
			Manager.AddMethodForType<IDimensionCurveHandle>(NameResources.DimensionLeader, NameResources.DimensionLeaders,
				priority--);
			Manager.AddMethodForType<IDimensionExtensionCurveHandle>(NameResources.DimensionExtensionLine,
				NameResources.DimensionExtensionLines, priority--);
			Manager.AddMethodForType<IDimensionLeaderPoint>(NameResources.DimensionArrow, NameResources.DimensionArrows, priority--);
			Manager.AddMethodForType<IDimensionExtensionLineHandle>(NameResources.DimensionExtensionLineHandle,
				NameResources.DimensionExtensionLineHandles, priority--);
			// The annotation selection handle and the note handle box both use the
			// NoteSelectionHandle strings, at -51 and -52.
			Manager.AddMethodForType<IAnnotationSelectionHandle>(NameResources.NoteSelectionHandle,
				NameResources.NoteSelectionHandles, priority--);
			Manager.AddMethodForType<INoteHandleBox>(NameResources.NoteSelectionHandle,
				NameResources.NoteSelectionHandles, priority--);
			Manager.AddMethodForType<ILeader>(NameResources.AnnotationLeader, NameResources.AnnotationLeaders, priority--);
			Manager.AddMethodForType<IAnnotationLeaderPoint>(NameResources.AnnotationLeaderPoint, NameResources.AnnotationLeaderPoints,
				priority--);
			Manager.AddMethodForType<IMatingCondition>(NameResources.MatingCondition, NameResources.MatingConditions, priority--);
			// Four folder types all map to the same Folder strings, at -56 through -59. A name
			// lookup therefore cannot tell these types apart by their text.
			Manager.AddMethodForType<ICurveFolder>(NameResources.Folder, NameResources.Folders, priority--);
			Manager.AddMethodForType<INoteFolder>(NameResources.Folder, NameResources.Folders, priority--);
			Manager.AddMethodForType<IBeamProfilesFolder>(NameResources.Folder, NameResources.Folders, priority--);
			Manager.AddMethodForType<IBeamsFolder>(NameResources.Folder, NameResources.Folders, priority--);
			Manager.AddMethodForType<LoopEdgesProxy>(NameResources.EdgeLoop, NameResources.EdgeLoops, priority--);
			Manager.AddMethodForType<FaceGroupProxy>(NameResources.FaceGroup, NameResources.FaceGroups, priority--);
			Manager.AddMethodForType<ISpotWeld>(NameResources.SpotWeld, NameResources.SpotWelds, priority--);
			Manager.AddMethodForType<FilletWeld>(NameResources.FilletWeld, NameResources.FilletWelds, priority--);
			Manager.AddMethodForType<WeldPoint>(NameResources.WeldPoint, NameResources.WeldPoints, priority--);
			Manager.AddMethodForType<ICrossSectionBodyIntersection>(NameResources.BodyCrossSection,
				NameResources.BodyCrossSections, priority--);
			Manager.AddMethodForType<IGeneralNoteShoulderHandleBox>(NameResources.DimensionNoteDragHandle,
				NameResources.DimensionNoteDragHandles, priority--);
			Manager.AddMethodForType<ICrossSectionArrow>(NameResources.CrossSectionArrow, NameResources.CrossSectionArrows,
				priority--);
			Manager.AddMethodForType<ICrossSectionArrowLengthHandle>(NameResources.CrossSectionArrowLengthHandle,
				NameResources.CrossSectionArrowLengthHandles, priority--);
			Manager.AddMethodForType<ICrossSectionArrowSideOffsetHandle>(NameResources.CrossSectionArrowSideOffsetHandle,
				NameResources.CrossSectionArrowSideOffsetHandles, priority--);
			// The detail view graphics and its handle share one string pair, at -69 and -70.
			Manager.AddMethodForType<IDetailViewGraphics>(NameResources.DetailViewGraphics, NameResources.DetailViewGraphicsPlural, priority--);
			Manager.AddMethodForType<IDetailViewGraphicsHandle>(NameResources.DetailViewGraphics, NameResources.DetailViewGraphicsPlural, priority--);
			Manager.AddMethodForType<ISurfaceFinish>(NameResources.SurfaceFinish,
				NameResources.SurfaceFinishes, priority--);
			Manager.AddMethodForType<ICenterLineExtensionHandle>(NameResources.CenterLineExtensionHandle,
				NameResources.CenterLineExtensionHandles, priority--);
			Manager.AddMethodForType<ITable>(NameResources.Table, NameResources.Tables, priority--);
			Manager.AddMethodForType<IVirtualSharpPresentation>(NameResources.VirtualSharp, NameResources.VirtualSharps, priority--);
			Manager.AddMethodForType<IVirtualSharpExtensionHandle>(NameResources.VirtualSharpExtensionHandle,
				NameResources.VirtualSharpExtensionHandles, priority--);
			Manager.AddMethodForType<IVirtualSharpExtensionPointHandle>(NameResources.VirtualSharpExtensionPointHandle,
				NameResources.VirtualSharpExtensionPointHandles, priority--);
			Manager.AddMethodForType<ICenterLine>(NameResources.CenterLine, NameResources.CenterLines, priority--);
			Manager.AddMethodForType<IDimensionExtensionLineJogHandle>(NameResources.DimensionJogPoint, NameResources.DimensionJogPoints, priority--);
			Manager.AddMethodForType<IBlockInstanceHandle>(NameResources.SymbolInsertHandle, NameResources.SymbolInsertHandles, priority--);
			Manager.AddMethodForType<IBillOfMaterials>(NameResources.Bom, NameResources.Boms, priority--);
			Manager.AddMethodForType<IBlockInstance>(NameResources.SymbolInsert, NameResources.SymbolInserts, priority--);
			Manager.AddMethodForType<IBlock>(NameResources.Symbol, NameResources.Symbols, priority--);
			Manager.AddMethodForType<IPublishedPlanarCrossSection>(NameResources.PublishedPlanarCrossSection, NameResources.PublishedPlanarCrossSections, priority--);
			Manager.AddMethodForType<ICarGridPresentationExtentsHandle>(NameResources.CarGridHandle, NameResources.CarGridHandles, priority--);
			Manager.AddMethodForType<ICarGrid>(NameResources.CarGrid, NameResources.CarGrids, priority--);
			// Five of the six hole-table handle types, spread over -86 to -91, reuse the
			// HoleTableOrigin strings. Only the hole-label handle at -90 gets its own strings.
			Manager.AddMethodForType<IHoleTableAxisArrowHandle>(NameResources.HoleTableOrigin, NameResources.HoleTableOrigins, priority--);
			Manager.AddMethodForType<IHoleTableAxisHandle>(NameResources.HoleTableOrigin, NameResources.HoleTableOrigins, priority--);
			Manager.AddMethodForType<IHoleTableAxisLabelHandle>(NameResources.HoleTableOrigin, NameResources.HoleTableOrigins, priority--);
			Manager.AddMethodForType<IHoleTableExtensionHandle>(NameResources.HoleTableOrigin, NameResources.HoleTableOrigins, priority--);
			Manager.AddMethodForType<IHoleTableHoleLabelHandle>(NameResources.HoleLabel, NameResources.HoleLabels, priority--);
			Manager.AddMethodForType<IHoleTableOriginHandle>(NameResources.HoleTableOrigin, NameResources.HoleTableOrigins, priority--);
			Manager.AddMethodForType<IBoltCircle>(NameResources.BoltCircle, NameResources.BoltCircles, priority--);
			// The bolt-circle center-line handle reuses the CenterLine strings already given to
			// ICenterLine at -77, but at its own lower priority.
			Manager.AddMethodForType<IBoltCircleMemberCenterLineHandle>(NameResources.CenterLine, NameResources.CenterLines, priority--);
			Manager.AddMethodForType<INominalHole>(NameResources.Hole, NameResources.Holes, priority--);
			Manager.AddMethodForType<INominalThread>(NameResources.NominalThread, NameResources.NominalThreads, priority--);
			Manager.AddMethodForType<IDatumCallout>(NameResources.DatumCallout, NameResources.DatumCallouts, priority--);
			Manager.AddMethodForType<IDatumTarget>(NameResources.DatumTarget, NameResources.DatumTargets, priority--);
			Manager.AddMethodForType<IMesh>(NameResources.Mesh, NameResources.Meshes, priority--);
			Manager.AddMethodForType<IMeshPoint>(NameResources.MeshFacet, NameResources.MeshFacets, priority--);
			Manager.AddMethodForType<IWeldingSymbol>(NameResources.WeldingSymbol, NameResources.WeldingSymbols, priority--);
			// The reference-line and tail handles reuse the WeldingSymbol strings of
			// IWeldingSymbol at -100, taking -101 and -102. The weld handle at -103 gets the
			// separate WeldSymbol strings.
			Manager.AddMethodForType<IReferenceLineHandle>(NameResources.WeldingSymbol, NameResources.WeldingSymbols, priority--);
			Manager.AddMethodForType<ITailHandle>(NameResources.WeldingSymbol, NameResources.WeldingSymbols, priority--);
			Manager.AddMethodForType<IWeldHandle>(NameResources.WeldSymbol, NameResources.WeldSymbols, priority--);
			Manager.AddMethodForType<IWeldDimensionHandle>(NameResources.WeldDimension, NameResources.WeldDimensions, priority--);
			Manager.AddMethodForType<IDatumFeatureSymbol>(NameResources.DatumFeatureSymbol, NameResources.DatumFeatureSymbols, priority--);
			Manager.AddMethodForType<IDatumFeature>(NameResources.DatumFeature, NameResources.DatumFeatures, priority--);
			Manager.AddMethodForType<ICrossSectionArrowPrincipalHandle>(NameResources.SectionViewPrincipalPlane,
				NameResources.SectionViewPrincipalPlanes, priority--);
			Manager.AddMethodForType<ICrossSectionArrowSegmentHandle>(NameResources.SectionViewSegmentHandle,
			NameResources.SectionViewSegmentHandles, priority--);
			Manager.AddMethodForType<ICrossSectionArrowAlignedSectionEndHandle>(NameResources.SectionViewAlignedEnd,
				NameResources.SectionViewAlignedEnds, priority--);
			Manager.AddMethodForType<IBrokenViewCutHandle>(NameResources.BrokenViewCut,
				NameResources.BrokenViewCuts, priority--);
			Manager.AddMethodForType<IBarcodeLabel>(NameResources.BarcodeLabel, NameResources.BarcodeLabels, priority--);
			Manager.AddMethodForType<ICurveControlPoint>(NameResources.ControlPoint, NameResources.ControlPoints, priority--);
			Manager.AddMethodForType<IFaceControlPoint>(NameResources.ControlPoint, NameResources.ControlPoints, priority--);
			Manager.AddMethodForType<IFeatureControlFrame>(NameResources.FeatureControlFrame, NameResources.FeatureControlFrames, priority--);
			Manager.AddMethodForType<IFeatureControlFrameSymbol>(NameResources.FeatureControlFrameSymbol, NameResources.FeatureControlFrameSymbols, priority--);
			// These two element-handle types reuse the FeatureControlFrameSymbol strings of
			// IFeatureControlFrameSymbol at -115, taking -116 and -117.
			Manager.AddMethodForType<IFeatureControlFrameSymbolElementHandle>(NameResources.FeatureControlFrameSymbol, NameResources.FeatureControlFrameSymbols, priority--);
			Manager.AddMethodForType<IToleranceValueElementHandle>(NameResources.FeatureControlFrameSymbol, NameResources.FeatureControlFrameSymbols, priority--);

            Manager.AddMethodForType<IProjectionArrowLengthHandle>(NameResources.ProjectionArrowLengthHandle, NameResources.ProjectionArrowLengthHandles, priority--);
            Manager.AddMethodForType<IProjectionArrowSideOffsetHandle>(NameResources.ProjectionArrowSideOffsetHandle, NameResources.ProjectionArrowSideOffsetHandles, priority--);
            Manager.AddMethodForType<IDrawingViewProjectionArrow>(NameResources.ProjectedViewArrow, NameResources.ProjectedViewArrows, priority--);
            // IFeature sits at -121. That is above the analysis-mesh, boundary-condition,
            // special-results, blocking and trace-line types below, which all receive lower
            // values.
            Manager.AddMethodForType<IFeature>(NameResources.Feature, NameResources.Features, priority--);
            Manager.AddMethodForType<IDatumReferenceFrameEval>(NameResources.DatumReferenceFrame, NameResources.DatumReferenceFrames, priority--);
			Manager.AddMethodForType<IDatumReferenceFrameAxisArrowHandle>(NameResources.DatumReferenceFrame, NameResources.DatumReferenceFrames, priority--);
			Manager.AddMethodForType<IAnalysisMeshEdgeControl>(NameResources.MeshEdgeControl, NameResources.MeshEdgeControls, priority--);
			Manager.AddMethodForType<IAnalysisMeshFaceControl>(NameResources.MeshFaceControl, NameResources.MeshFaceControls, priority--);
			Manager.AddMethodForType<IAnalysisMeshFaceStyleControl>(NameResources.MeshFaceStyleControl, NameResources.MeshFaceStyleControls, priority--);
			Manager.AddMethodForType<IAnalysisMeshBoundaryLayersControl>(NameResources.MeshBoundaryLayersControl, NameResources.MeshBoundaryLayersControls, priority--);
			Manager.AddMethodForType<IAnalysisMeshMatchControl>(NameResources.MeshMatchControl, NameResources.MeshMatchControls, priority--);
			Manager.AddMethodForType<INominalBoundaryCondition>(NameResources.BoundaryCondition, NameResources.BoundaryConditions, priority--);
			Manager.AddMethodForType<ISpecialResultsSolution>(NameResources.SpecialResultsSolution, NameResources.SpecialResultsSolutions, priority--);
			Manager.AddMethodForType<ISpecialResultsCalculation>(NameResources.SpecialResultsCalculator, NameResources.SpecialResultsCalculators, priority--);
			Manager.AddMethodForType<ITopologyOptimizationData>(NameResources.TopologyOptimizationSettings, NameResources.TopologyOptimizationSettings, priority--);
			Manager.AddMethodForType<ISrStreamlineToolData>(NameResources.SpecialResultsStreamlineTool, NameResources.SpecialResultsStreamlineTools, priority--);
			Manager.AddMethodForType<ISrParticleToolData>(NameResources.SpecialResultsParticleEmitter, NameResources.SpecialResultsParticleEmitters, priority--);
			Manager.AddMethodForType<ISrLICToolData>(NameResources.SpecialResultsLICTool, NameResources.SpecialResultsLICTool, priority--);
			Manager.AddMethodForType<IAnalysisMeshAspect>(NameResources.AnalysisMesh, NameResources.AnalysisMeshes, priority--);
            // The six blocking types take consecutive priorities, -137 through -142.
            Manager.AddMethodForType<IBlocking>(NameResources.Blocking, NameResources.Blockings, priority--);
            Manager.AddMethodForType<IBlockVertex>(NameResources.BlockVertex, NameResources.BlockVertices, priority--);
            Manager.AddMethodForType<IBlockEdge>(NameResources.BlockEdge, NameResources.BlockEdges, priority--);
            Manager.AddMethodForType<IBlockEdgePoint>(NameResources.BlockEdgePoint, NameResources.BlockEdgePoints, priority--);
            Manager.AddMethodForType<IBlockFace>(NameResources.BlockFace, NameResources.BlockFaces, priority--);
            Manager.AddMethodForType<IBlockVolume>(NameResources.BlockVolume, NameResources.BlockVolumes, priority--);
			Manager.AddMethodForType<ITraceline>(NameResources.Traceline, NameResources.Tracelines, priority--);
			// The trace-line handle reuses the Traceline strings of ITraceline, taking -144 after
			// its -143.
			Manager.AddMethodForType<ITracelineHandle>(NameResources.Traceline, NameResources.Tracelines, priority--);

			// These are read once into locals and reused for the five miscellaneous types below,
			// which share the OtherObject strings at -145 through -149.
			string otherObjectSingular = NameResources.OtherObject;
			string otherObjectPlural = NameResources.OtherObjects;
			Manager.AddMethodForType<IDrawingViewExpanderHandle>(otherObjectSingular, otherObjectPlural, priority--);
			Manager.AddMethodForType<IRefImage2DTransformHelper>(otherObjectSingular, otherObjectPlural, priority--);
			Manager.AddMethodForType<IPenStroke>(otherObjectSingular, otherObjectPlural, priority--);
			Manager.AddMethodForType<IPolylinesPMI>(otherObjectSingular, otherObjectPlural, priority--);
			Manager.AddMethodForType<IClipView>(otherObjectSingular, otherObjectPlural, priority--);
			
			// IEvaluation is registered after every more specific type and gets the lowest
			// priority in the list, -150. It reads the same OtherObject and OtherObjects
			// properties directly, so its names match the five entries above.
			Manager.AddMethodForType<IEvaluation>(NameResources.OtherObject, NameResources.OtherObjects, priority--);


		}

		/// <summary>
		/// Keys the entry on typeof(T), the compile-time type argument, not on the runtime type of
		/// any object. The strings and priority go unchanged into a new GenericNameMethods.
		/// Whatever AddExtension does with a type that is already present applies to a repeated
		/// call as well.
		/// </summary>
		public void AddMethodForType<T>(string singular, string plural, int priority)
		{
			AddExtension(typeof(T), new GenericNameMethods(singular,plural,priority));
		}

	}
}
