/*
 * Turns internal evaluation objects into API doc objects through one shared wrapper factory, and
 * records for each wrapper type which types can directly contain it. The static constructor fills
 * the factory with creators and fills two parent-type tables: one for types derived from DocObject
 * (masters) and one for the other IDocObject types (occurrence-side interfaces and General
 * classes). WalkDescendants uses those tables to search downward: it finds the containers of a
 * wanted type first, then asks each container for its children. The other helpers find parents,
 * roots and ancestors, map objects into instance occurrences, and filter or list children.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Stateless apart from its three static tables, which the static constructor fills before any
    /// member runs.
    /// </summary>
    static class DocObjectHelper
    {
        /// <summary>
        /// Shared by CreateWrapper, RemoveWrapper and both creator-adding methods, so creators
        /// added at run time serve every later CreateWrapper call.
        /// </summary>
        private static readonly ReusableWrapperFactory<IEvaluation, IDocObject> factory
            = new ReusableWrapperFactory<IEvaluation, IDocObject>();
        /// <summary>
        /// Maps each DocObject-derived type to the types that can directly contain it;
        /// SetParentTypes and WalkParentTypes pick this table or occParentTable with the same
        /// DocObject test.
        /// </summary>
        private static readonly ExtensionManager<DocObject, Type[]> masterParentTable
            = new ExtensionManager<DocObject, Type[]>();
        /// <summary>
        /// Holds the same kind of entries for IDocObject types that do not derive from DocObject,
        /// keyed mostly by interfaces such as IDesignFace.
        /// </summary>
        private static readonly ExtensionManager<IDocObject, Type[]> occParentTable
            = new ExtensionManager<IDocObject, Type[]>();

        /// <summary>
        /// Each block pairs one creator with one parent-type entry. The parent entries matter only
        /// to WalkDescendants, which reads them to decide which container types to search before
        /// asking for children.
        /// </summary>
        static DocObjectHelper()
        {
            // Wrappers whose runtime type is exactly DocObjectGeneral (or DocObject) count as base
            // wrappers in IsBaseWrapper, and GetChildren leaves them out.
            factory.AddCreator(new DocObjectGeneral.Creator());
            // IDocObject is listed as its own parent, so a parent lookup for IDocObject returns
            // IDocObject again.
            SetParentTypes<IDocObject>(typeof(IDocObject));

            // IComponent & IPart
            factory.AddCreator(new ComponentGeneral.Creator());
            // A component is found by first finding parts and then asking each part for its
            // IComponent children.
            SetParentTypes<IComponent>(typeof(IPart));
            factory.AddCreator(new PartGeneral.Creator());
            // Lets a descendant search for parts go through drawing views as containers.
            SetParentTypes<IPart>(typeof(IDrawingView));

            // IDesignMesh
            factory.AddCreator(new DesignMeshGeneral.Creator());
            SetParentTypes<IDesignMesh>(typeof(IPart));

            // IDesignMeshTopology
            factory.AddCreator(new DesignMeshItemGeneral.Creator());
            SetParentTypes<IDesignMeshTopology>(typeof(IPart));

            // IDesignBody
            factory.AddCreator(new DesignBodyGeneral.Creator());
            SetParentTypes<IDesignBody>(typeof(IPart));

            // IDesignFace
            factory.AddCreator(new DesignFaceGeneral.Creator());
            // Faces are one level below design bodies, so a face search from a part goes from the
            // part to its bodies and then to each body's faces.
            SetParentTypes<IDesignFace>(typeof(IDesignBody));

            // IDesignEdge
            factory.AddCreator(new DesignEdgeGeneral.Creator());
            SetParentTypes<IDesignEdge>(typeof(IDesignBody));

            // ICoordinateSystem
            factory.AddCreator(new CoordinateSystemGeneral.Creator());
            SetParentTypes<ICoordinateSystem>(typeof(IPart));

            // ICoordinateAxis
            factory.AddCreator(new CoordinateAxisGeneral.Creator());
            // Axes sit below coordinate systems, which sit below parts, so an axis search takes
            // three levels: part, systems, axes.
            SetParentTypes<ICoordinateAxis>(typeof(ICoordinateSystem));

            // IFacePoint
            factory.AddCreator(new FacePointGeneral.Creator());
            SetParentTypes<IFacePoint>(typeof(IDesignFace));

            // IInstance
            factory.AddCreator(new InstanceGeneral.Creator());
            // With several parent types, WalkDescendants tries each one in turn, so instances are
            // collected from parts and also from drawing sheets.
            SetParentTypes<IInstance>(
                typeof(IPart),
                typeof(IDrawingSheet));

            // ISymbolInsert, ISymbol
            factory.AddCreator(new SymbolInsertGeneral.Creator());
            SetParentTypes<ISymbolInsert>(
                typeof(IDatumPlane),
                typeof(IDrawingSheet));
            factory.AddCreator(new SymbolGeneral.Creator());
            // An empty list makes WalkParentTypes return no types, so a search for ISymbol finds a
            // symbol only when the starting subject is one itself.
            SetParentTypes<ISymbol>();

            // ICurvePoint
            factory.AddCreator(new CurvePointGeneral.Creator());
            // The parent is a geometry interface rather than a doc object interface, so the walk
            // matches any subject that implements IHasTrimmedCurve and asks it for curve points.
            SetParentTypes<ICurvePoint>(typeof(OblaLio.Api.V23.Geometry.IHasTrimmedCurve));

            // IDesignAxis
            factory.AddCreator(new DesignAxisGeneral.Creator());
            SetParentTypes<IDesignAxis>(
                typeof(IDesignFace),
                typeof(IPart));

            // IWireCurve
            factory.AddCreator(new WireCurveGeneral.Creator());
            // Wire curves can also be found inside sections, unlike design curves just below.
            SetParentTypes<IWireCurve>(
                typeof(IPart),
                typeof(IDatumPlane),
                typeof(IDrawingSheet),
                typeof(ISection));

            // IDesignCurve
            factory.AddCreator(new DesignCurveGeneral.Creator());
            SetParentTypes<IDesignCurve>(
                typeof(IPart),
                typeof(IDatumPlane),
                typeof(IDrawingSheet));

            // IDesignCurveGroup
            factory.AddCreator(new DesignCurveGroupGeneral.Creator());
            SetParentTypes<IDesignCurveGroup>(
                typeof(IPart),
                typeof(IDatumPlane),
                typeof(IDrawingSheet));

            // IDimension
            factory.AddCreator(new DimensionGeneral.Creator());
            SetParentTypes<IDimension>(
                typeof(IDatumPlane));

            // INote
            factory.AddCreator(new NoteGeneral.Creator());
            SetParentTypes<INote>(
                typeof(IDatumPlane),
                typeof(IDrawingSheet));

            // ISurfaceFinish
            factory.AddCreator(new SurfaceFinishGeneral.Creator());
            SetParentTypes<ISurfaceFinish>(
                typeof(IDatumPlane),
                typeof(IDrawingSheet));

            // IBarcode
            factory.AddCreator(new BarcodeGeneral.Creator());
            SetParentTypes<IBarcode>(
                typeof(IDatumPlane),
                typeof(IDrawingSheet));

            // ITable
            factory.AddCreator(new TableGeneral.Creator());
            SetParentTypes<ITable>(
                        typeof(IDatumPlane),
                        typeof(IDrawingSheet));

            // IDatumFeatureSymbol
            factory.AddCreator(new DatumFeatureSymbolGeneral.Creator());
            SetParentTypes<IDatumFeatureSymbol>(
                typeof(IDatumPlane),
                typeof(IDrawingSheet));

            // IDatumPlane
            factory.AddCreator(new DatumPlaneGeneral.Creator());
            SetParentTypes<IDatumPlane>(
                typeof(IPart));

            // IDatumLine
            factory.AddCreator(new DatumLineGeneral.Creator());
            SetParentTypes<IDatumLine>(
                typeof(IPart));

            // IDatumPoint
            factory.AddCreator(new DatumPointGeneral.Creator());
            SetParentTypes<IDatumPoint>(
                typeof(IPart));

            // IDatumFeature
            factory.AddCreator(new DatumFeatureGeneral.Creator());
            SetParentTypes<IDatumFeature>(
                typeof(IPart));

            // ISpotWeldJoint
            factory.AddCreator(new SpotWeldJointGeneral.Creator());
            SetParentTypes<ISpotWeldJoint>(
                typeof(IPart));

            // IFilletWeld
            factory.AddCreator(new FilletWeldGeneral.Creator());
            SetParentTypes<IFilletWeld>(
                typeof(IPart));

            // IPenStroke
            factory.AddCreator(new Unsupported.PenStrokeGeneral.Creator());
            SetParentTypes<Unsupported.IPenStroke>(
                typeof(IPart),
                typeof(IDatumPlane),
                typeof(IDrawingSheet));

            // ISection
            factory.AddCreator(new SectionGeneral.Creator());
            // Sections have no parent types, so a section is found only as the starting subject,
            // while section curves and wire curves are found beneath it.
            SetParentTypes<ISection>();

            // ISectionCurve
            factory.AddCreator(new SectionCurveGeneral.Creator());
            SetParentTypes<ISectionCurve>(
                typeof(ISection));

            // IBeam
            factory.AddCreator(new BeamGeneral.Creator());
            SetParentTypes<IBeam>(
                typeof(IPart));

            // IImage
            factory.AddCreator(new ImageGeneral.Creator());
            SetParentTypes<IImage>(
                typeof(IPart),
                typeof(IDrawingSheet));

            // ICustomObject
            factory.AddCreator(new CustomObjectGeneral.Creator());
            SetParentTypes<ICustomObject>(
                typeof(IPart),
                typeof(IDrawingSheet));

            // IMatingCondition
            factory.AddCreator(new MatingConditionGeneral.Creator());
            SetParentTypes<IMatingCondition>(
                typeof(IPart));

            // IHole
            factory.AddCreator(new HoleGeneral.Creator());
            SetParentTypes<IHole>(
                typeof(IPart));

            // IEdgeSizeControl
            factory.AddCreator(new Analysis.EdgeSizeControlGeneral.Creator());
            SetParentTypes<Analysis.IEdgeSizeControl>(typeof(IPart));

            // IBlocking
            factory.AddCreator(new BlockingGeneral.Creator());
            // The keys for the blocking group are the General classes themselves, so these entries
            // are used when the wanted type is one of those exact classes.
            SetParentTypes<BlockingGeneral>(
                typeof(IPart));

            // BlockVolumeGeneral
            factory.AddCreator(new BlockVolumeGeneral.Creator());
            SetParentTypes<BlockVolumeGeneral>(
                typeof(IBlocking));

            // BlockEdgeGeneral
            factory.AddCreator(new BlockEdgeGeneral.Creator());
            SetParentTypes<BlockEdgeGeneral>(
                typeof(IBlocking));

            // BlockVertexGeneral
            factory.AddCreator(new BlockVertexGeneral.Creator());
            SetParentTypes<BlockVertexGeneral>(
                typeof(IBlocking));

            // BlockFaceGeneral
            factory.AddCreator(new BlockFaceGeneral.Creator());
            SetParentTypes<BlockFaceGeneral>(
                typeof(IBlocking));

            // BlockMaterialGeneral
            factory.AddCreator(new BlockMaterialGeneral.Creator());
            SetParentTypes<BlockMaterialGeneral>(
                typeof(IBlocking));

            // BlockMeshAnalysisGeneral
            factory.AddCreator(new BlockMeshAnalysisGeneral.Creator());
            // Block mesh analyses are searched under design bodies rather than under blocking
            // objects.
            SetParentTypes<BlockMeshAnalysisGeneral>(
                typeof(IDesignBody));

            // IMeshSettings
            factory.AddCreator(new Analysis.MeshSettingsGeneral.Creator());
            // The entry is keyed by the IMeshBodySettings interface, while the creator added just
            // before is for MeshSettingsGeneral.
            SetParentTypes<Analysis.IMeshBodySettings>(typeof(IPart));

            // ISketchConstraint
            factory.AddCreator(new SketchConstraintGeneral.Creator());
            SetParentTypes<ISketchConstraint>(
                typeof(IDatumPlane));

            // ISheetMetalFeature
            factory.AddCreator(new SheetMetalFeatureGeneral.Creator());
            SetParentTypes<ISheetMetalFeature>(
                typeof(IPart));
            // The bend subtypes get parent entries but no creators of their own, so searching for
            // any one of them still goes through parts.
            SetParentTypes<IBend>(
                typeof(IPart));
            SetParentTypes<ICylindricalBend>(
                typeof(IPart));
            SetParentTypes<IConicalBend>(
                typeof(IPart));
            SetParentTypes<IJoggleBend>(
                typeof(IPart));
            SetParentTypes<IHemBend>(
                typeof(IPart));

            // ISheetMetalForm
            factory.AddCreator(new SheetMetalFormGeneral.Creator());
            SetParentTypes<ISheetMetalForm>(
                typeof(IPart));
            // As with bends, each form subtype gets only a parent entry, pointing at parts.
            SetParentTypes<ICupForm>(
                typeof(IPart));
            SetParentTypes<ICutoutForm>(
                typeof(IPart));
            SetParentTypes<IExtrusionForm>(
                typeof(IPart));
            SetParentTypes<IKnockoutForm>(
                typeof(IPart));
            SetParentTypes<ICountersinkForm>(
                typeof(IPart));
            SetParentTypes<IRaisedCountersinkForm>(
                typeof(IPart));
            SetParentTypes<IThreadPunchForm>(
                typeof(IPart));
            SetParentTypes<IBridgeForm>(
                typeof(IPart));
            SetParentTypes<ICardGuideForm>(
                typeof(IPart));
            SetParentTypes<ILouverForm>(
                typeof(IPart));
            SetParentTypes<IBossForm>(
                typeof(IPart));
            SetParentTypes<IDimpleForm>(
               typeof(IPart));
            SetParentTypes<ICustomForm>(
                typeof(IPart));

            // IBead
            factory.AddCreator(new BeadGeneral.Creator());
            SetParentTypes<IBead>(typeof(IPart));

            // IGusset
            factory.AddCreator(new GussetGeneral.Creator());
            SetParentTypes<IGusset>(typeof(IPart));

            // IMarker
            factory.AddCreator(new MarkerGeneral.Creator());
            SetParentTypes<IMarker>(typeof(IPart));

            // ICrossBreak
            factory.AddCreator(new CrossBreakGeneral.Creator());
            SetParentTypes<ICrossBreak>(typeof(IPart));

            // ISheetMetalCorner
            factory.AddCreator(new SheetMetalCornerGeneral.Creator());
            SetParentTypes<ISheetMetalCorner>(typeof(IPart));

            // ILightweightNote
            factory.AddCreator(new LightweightNoteGeneral.Creator());
            SetParentTypes<ILightweightNote>(typeof(IPart));

            // IBolt
            factory.AddCreator(new BoltGeneral.Creator());
            SetParentTypes<IBolt>(typeof(IPart));

            //===========================
            // Masters
            //===========================

            // DocObject
            factory.AddCreator(new DocObject.Creator());
            // From here the keys derive from DocObject, so SetParentTypes sends them to
            // masterParentTable and the parents are the master classes rather than interfaces.
            SetParentTypes<DocObject>(typeof(DocObject));

            // Component & Part
            factory.AddCreator(new Component.Creator());
            SetParentTypes<Component>(typeof(Part));
            factory.AddCreator(new Part.Creator());
            // Part has no parents, so a master search for Part returns only the starting subject
            // when it is a Part.
            SetParentTypes<Part>();

            // DesignMesh
            factory.AddCreator(new DesignMesh.Creator());
            SetParentTypes<DesignMesh>(typeof(Part));

            // DesignMeshTopology
            factory.AddCreator(new DesignMeshItem.Creator());
            SetParentTypes<DesignMeshTopology>(typeof(Part));

            // DesignBody
            factory.AddCreator(new DesignBody.Creator());
            SetParentTypes<DesignBody>(typeof(Part));

            // DesignFace
            factory.AddCreator(new DesignFace.Creator());
            SetParentTypes<DesignFace>(typeof(DesignBody));

            // DesignEdge
            factory.AddCreator(new DesignEdge.Creator());
            SetParentTypes<DesignEdge>(typeof(DesignBody));

            // CoordinateSystem
            factory.AddCreator(new CoordinateSystem.Creator());
            SetParentTypes<CoordinateSystem>(typeof(Part));

            // CoordinateAxis
            factory.AddCreator(new CoordinateAxis.Creator());
            SetParentTypes<CoordinateAxis>(typeof(CoordinateSystem));

            // FacePoint
            factory.AddCreator(new FacePoint.Creator());
            SetParentTypes<FacePoint>(typeof(DesignFace));

            // Instance
            factory.AddCreator(new Instance.Creator());
            SetParentTypes<Instance>(
                typeof(Part),
                typeof(DrawingSheet));

            // SymbolInsert & Symbol
            factory.AddCreator(new SymbolInsert.Creator());
            SetParentTypes<SymbolInsert>(
                typeof(DatumPlane),
                typeof(DrawingSheet));
            factory.AddCreator(new Symbol.Creator());
            SetParentTypes<Symbol>();

            // CurvePoint
            factory.AddCreator(new CurvePoint.Creator());
            // The master curve point uses the same geometry interface as its occurrence
            // counterpart, and the walk matches it by interface.
            SetParentTypes<CurvePoint>(typeof(OblaLio.Api.V23.Geometry.IHasTrimmedCurve));

            // DesignAxis
            factory.AddCreator(new DesignAxis.Creator());
            SetParentTypes<DesignAxis>(
                typeof(DesignFace),
                typeof(Part));

            // WireCurve
            factory.AddCreator(new WireCurve.Creator());
            SetParentTypes<WireCurve>(
                typeof(Part),
                typeof(DatumPlane),
                typeof(DrawingSheet),
                typeof(Section));

            // DesignCurve
            factory.AddCreator(new DesignCurve.Creator());
            SetParentTypes<DesignCurve>(
                typeof(Part),
                typeof(DatumPlane),
                typeof(DrawingSheet));

            // DesignCurveGroup
            factory.AddCreator(new DesignCurveGroup.Creator());
            SetParentTypes<DesignCurveGroup>(
                typeof(Part),
                typeof(DatumPlane),
                typeof(DrawingSheet));

            // Note
            factory.AddCreator(new Note.Creator());
            SetParentTypes<Note>(
                typeof(DatumPlane),
                typeof(DrawingSheet));

            // Dimension
            factory.AddCreator(new Dimension.Creator());
            SetParentTypes<Dimension>(
                typeof(DatumPlane));

            // SurfaceFinish
            factory.AddCreator(new SurfaceFinish.Creator());
            SetParentTypes<SurfaceFinish>(
                typeof(DatumPlane),
                typeof(DrawingSheet));

            // Barcode
            factory.AddCreator(new Barcode.Creator());
            SetParentTypes<Barcode>(
                typeof(DatumPlane),
                typeof(DrawingSheet));

            // Table
            factory.AddCreator(new Table.Creator());
            SetParentTypes<Table>(
                typeof(DatumPlane),
                typeof(DrawingSheet));

            // DatumFeatureSymbol
            factory.AddCreator(new DatumFeatureSymbol.Creator());
            SetParentTypes<DatumFeatureSymbol>(
                typeof(DatumPlane),
                typeof(DrawingSheet));

            // DatumPlane
            factory.AddCreator(new DatumPlane.Creator());
            SetParentTypes<DatumPlane>(
                typeof(Part));

            // DatumLine
            factory.AddCreator(new DatumLine.Creator());
            SetParentTypes<DatumLine>(
                typeof(Part));

            // DatumPoint
            factory.AddCreator(new DatumPoint.Creator());
            SetParentTypes<DatumPoint>(
                typeof(Part));

            // DatumFeature
            factory.AddCreator(new DatumFeature.Creator());
            SetParentTypes<DatumFeature>(
                typeof(Part));

            // SpotWeldJoint
            factory.AddCreator(new SpotWeldJoint.Creator());
            SetParentTypes<SpotWeldJoint>(
                typeof(Part));

            // FilletWeld
            factory.AddCreator(new FilletWeld.Creator());
            SetParentTypes<FilletWeld>(
                typeof(Part));

            // PenStroke
            factory.AddCreator(new Unsupported.PenStroke.Creator());
            SetParentTypes<Unsupported.PenStroke>(
                typeof(Part),
                typeof(DatumPlane),
                typeof(DrawingSheet));

            // Section
            factory.AddCreator(new Section.Creator());
            SetParentTypes<Section>();

            // SectionCurve
            factory.AddCreator(new SectionCurve.Creator());
            SetParentTypes<SectionCurve>(
                typeof(Section));

            // Beam
            factory.AddCreator(new Beam.Creator());
            SetParentTypes<Beam>(
                typeof(Part));

            // Image
            factory.AddCreator(new Image.Creator());
            SetParentTypes<Image>(
                typeof(Part),
                typeof(DrawingSheet));

            // CustomObject
            factory.AddCreator(new CustomObject.Creator());
            SetParentTypes<CustomObject>(
                typeof(Part),
                typeof(DrawingSheet));

            // SheetMetalForm
            factory.AddCreator(new SheetMetalForm.Creator());
            SetParentTypes<SheetMetalForm>(
                typeof(Part));

            // MatingCondition
            factory.AddCreator(new MatingCondition.Creator());
            SetParentTypes<MatingCondition>(
                typeof(Part));

            // Hole
            factory.AddCreator(new Hole.Creator());
            SetParentTypes<Hole>(
                typeof(Part));

            // EdgeSizeControl
            factory.AddCreator(new Analysis.EdgeSizeControl.Creator());
            SetParentTypes<Analysis.EdgeSizeControl>(typeof(Part));

            // FaceSizeControl
            factory.AddCreator(new Analysis.FaceSizeControl.Creator());
            SetParentTypes<Analysis.FaceSizeControl>(typeof(Part));

            // Blocking
            factory.AddCreator(new Blocking.Creator());
            SetParentTypes<Blocking>(
                typeof(Part));

            // BlockVolume
            factory.AddCreator(new BlockVolume.Creator());
            SetParentTypes<BlockVolume>(
                typeof(Blocking));

            // BlockEdge
            factory.AddCreator(new BlockEdge.Creator());
            SetParentTypes<BlockEdge>(
                typeof(Blocking));

            // BlockVertex
            factory.AddCreator(new BlockVertex.Creator());
            SetParentTypes<BlockVertex>(
                typeof(Blocking));

            // BlockFace
            factory.AddCreator(new BlockFace.Creator());
            SetParentTypes<BlockFace>(
                typeof(Blocking));

            // BlockMaterial
            factory.AddCreator(new BlockMaterial.Creator());
            SetParentTypes<BlockMaterial>(
                typeof(Blocking));

            // BlockMeshAnalysis
            factory.AddCreator(new BlockMeshAnalysis.Creator());
            SetParentTypes<BlockMeshAnalysis>(
                typeof(DesignBody));

            // MeshSettings
            factory.AddCreator(new Analysis.MeshBodySettings.Creator());
            SetParentTypes<Analysis.MeshBodySettings>(typeof(Part));

            // SketchConstraint
            factory.AddCreator(new SketchConstraint.Creator());
            SetParentTypes<SketchConstraint>(
                typeof(DatumPlane));

            // SheetMetalFeature
            factory.AddCreator(new SheetMetalFeature.Creator());
            SetParentTypes<SheetMetalFeature>(
                typeof(Part));
            SetParentTypes<Bend>(
                typeof(Part));
            SetParentTypes<CylindricalBend>(
                typeof(Part));
            SetParentTypes<ConicalBend>(
                typeof(Part));
            SetParentTypes<JoggleBend>(
                typeof(Part));
            SetParentTypes<HemBend>(
                typeof(Part));

            // SheetMetalForm
            factory.AddCreator(new SheetMetalForm.Creator());
            SetParentTypes<SheetMetalForm>(
                typeof(Part));
            SetParentTypes<CupForm>(
                typeof(Part));
            SetParentTypes<CutoutForm>(
                typeof(Part));
            SetParentTypes<ExtrusionForm>(
                typeof(Part));
            SetParentTypes<KnockoutForm>(
                typeof(Part));
            SetParentTypes<CountersinkForm>(
                typeof(Part));
            SetParentTypes<RaisedCountersinkForm>(
                typeof(Part));
            SetParentTypes<ThreadPunchForm>(
                typeof(Part));
            SetParentTypes<BridgeForm>(
                typeof(Part));
            SetParentTypes<CardGuideForm>(
                typeof(Part));
            SetParentTypes<LouverForm>(
                typeof(Part));
            SetParentTypes<BossForm>(
                typeof(Part));
            SetParentTypes<DimpleForm>(
               typeof(Part));
            SetParentTypes<CustomForm>(
                typeof(Part));

            // Bead
            factory.AddCreator(new Bead.Creator());
            SetParentTypes<Bead>(typeof(Part));

            // Gusset
            factory.AddCreator(new Gusset.Creator());
            SetParentTypes<Gusset>(typeof(Part));

            // Marker
            factory.AddCreator(new Marker.Creator());
            SetParentTypes<Marker>(typeof(Part));

            // CrossBreak
            factory.AddCreator(new CrossBreak.Creator());
            SetParentTypes<CrossBreak>(typeof(Part));

            // SheetMetalCorner
            factory.AddCreator(new SheetMetalCorner.Creator());
            SetParentTypes<SheetMetalCorner>(typeof(Part));

            // LightweightNote
            factory.AddCreator(new LightweightNote.Creator());
            SetParentTypes<LightweightNote>(typeof(Part));

            // Bolt
            factory.AddCreator(new Bolt.Creator());
            SetParentTypes<Bolt>(typeof(Part));

            //===========================
            // Drawing
            //===========================

            // Layer
            factory.AddCreator(new Layer.Creator());
            // Drawing types are registered under both the class and its interface. SetParentTypes
            // sends the class entry to the master table and the interface entry to the occurrence
            // table, so searches of both kinds find a parent list.
            SetParentTypes<Layer>();
            SetParentTypes<ILayer>();

            // AppearanceState
            factory.AddCreator(new AppearanceState.Creator());
            SetParentTypes<AppearanceState>(typeof(Part));
            SetParentTypes<IAppearanceState>(typeof(Part));

            // DrawingSheet
            factory.AddCreator(new DrawingSheet.Creator());
            SetParentTypes<DrawingSheet>();
            SetParentTypes<IDrawingSheet>();

            // DrawingView
            factory.AddCreator(new DrawingView.Creator());
            // Views are searched under drawing sheets, and layout grids and units below are
            // searched under views.
            SetParentTypes<DrawingView>(typeof(DrawingSheet));
            SetParentTypes<IDrawingView>(typeof(DrawingSheet));

            // Group
            factory.AddCreator(new Group.Creator());
            SetParentTypes<Group>();
            SetParentTypes<IGroup>();

            // LayoutGrid
            factory.AddCreator(new LayoutGrid.Creator());
            SetParentTypes<LayoutGrid>(typeof(DrawingView));
            SetParentTypes<ILayoutGrid>(typeof(DrawingView));

            // Units
            factory.AddCreator(new Units.Creator());
            SetParentTypes<Units>(typeof(DrawingView));

            // CustomObject
            factory.AddCreator(new LightweightCustomObject.Creator());
            SetParentTypes<LightweightCustomObject>(typeof(Part));
            SetParentTypes<LightweightCustomObject>(typeof(Part));

            // Live
            factory.AddCreator(new Unsupported.Live.Solution.Creator());
            // The Live types are each paired with a creator and are searched under Part.
            SetParentTypes<Unsupported.Live.Solution>(typeof(Part));
            factory.AddCreator(new Unsupported.Live.BoundaryCondition.Creator());
            SetParentTypes<Unsupported.Live.BoundaryCondition>(typeof(Part));
            factory.AddCreator(new Unsupported.Live.FullConvectionBoundaryCondition.Creator());
            SetParentTypes<Unsupported.Live.FullConvectionBoundaryCondition>(typeof(Part));
            factory.AddCreator(new Unsupported.Live.SupportBoundaryCondition.Creator());
            SetParentTypes<Unsupported.Live.SupportBoundaryCondition>(typeof(Part));
            factory.AddCreator(new Unsupported.Live.MassBoundaryCondition.Creator());
            SetParentTypes<Unsupported.Live.MassBoundaryCondition>(typeof(Part));
            factory.AddCreator(new Unsupported.Live.RemoteForceBoundaryCondition.Creator());
            SetParentTypes<Unsupported.Live.RemoteForceBoundaryCondition>(typeof(Part));
            factory.AddCreator(new Unsupported.Live.RotationalVelocityBoundaryCondition.Creator());
            SetParentTypes<Unsupported.Live.RotationalVelocityBoundaryCondition>(typeof(Part));
            factory.AddCreator(new Unsupported.Live.Calculator.Creator());
            SetParentTypes<Unsupported.Live.Calculator>(typeof(Part));
        }

        /// <summary>
        /// Adds a creator to the same shared factory that AddWrapperCreator uses. It adds no
        /// parent-type entry, so WalkDescendants cannot reach the new wrapper type below a subject
        /// unless that type is also registered in the static constructor.
        /// </summary>
        public static void AddDiscoApiCreator(WrapperCreator<IEvaluation, IDocObject> creator)
        {
            factory.AddCreator(creator);
        }

        /// <summary>
        /// Sends the entry to the master or the occurrence table by whether TDocObject derives from
        /// DocObject. Because of params, a call with no arguments stores an empty array, which
        /// means "no containers".
        /// </summary>
        private static void SetParentTypes<TDocObject>(params Type[] parentTypes) where TDocObject : IDocObject
        {
            Type docObjType = typeof(TDocObject);
            if (TypeHelper.IsType<DocObject>(docObjType)) masterParentTable.AddExtension(docObjType, parentTypes);
            else occParentTable.AddExtension(docObjType, parentTypes);
        }

        /// <summary>
        /// Returns the direct container types recorded for a type, reading the table chosen by the
        /// same DocObject test SetParentTypes used. For example, DesignFace gives {DesignBody} and
        /// IDesignFace gives {IDesignBody}.
        /// </summary>
        private static IEnumerable<Type> WalkParentTypes(Type type)
        {
            Type[] parentTypes = TypeHelper.IsType<DocObject>(type) ? masterParentTable.GetExtension(type) : occParentTable.GetExtension(type);
            // Types with no entry come back as an empty array, so WalkDescendants can loop over
            // the result without checking for null, and the walk for such a type stops there.
            if (parentTypes == null)
                parentTypes = OblaLio.Collections.EmptyArray<Type>.Default;
            return parentTypes;
        }

        /// <summary>
        /// Turns an internal object into its API wrapper using whichever creators the factory holds
        /// at the time of the call.
        /// </summary>
        public static IDocObject CreateWrapper(IEvaluation subject)
        {
            return factory.CreateWrapper(subject);
        }

        /// <summary>
        /// Creators added here join those from the static constructor; like AddDiscoApiCreator, it
        /// adds no parent-type entry.
        /// </summary>
        public static void AddWrapperCreator(WrapperCreator<IEvaluation, IDocObject> creator)
        {
            factory.AddCreator(creator);
        }

        /// <summary>
        /// Lets the factory drop whatever it holds for this subject.
        /// </summary>
        public static void RemoveWrapper(IEvaluation subject)
        {
            factory.RemoveWrapper(subject);
        }

        /// <summary>
        /// Section sketches and section curves belong to no document here and give null; every
        /// other subject is resolved through its context's document and wrapped.
        /// </summary>
        public static Document GetDocument(IEvaluation subject)
        {
            if (subject is OblaLio.Sketch.ISectionSketch || subject is ISectionCurve) return null;
            return Document.Wrap(subject.Context.Document);
        }

        /// <summary>
        /// Maps an internal object to the internal object that serves as its parent at the API
        /// level, skipping container levels the API does not expose. A null result means the
        /// subject is a root or has no API parent.
        /// </summary>
        public static IEvaluation GetInternalParent(this IEvaluation subject)
        {
            // A datum axis takes its parent from its evaluation. If the evaluation is a nominal
            // face, the face is the parent; otherwise the enclosing part is.
            if (subject is IDatumAxis datumAxis)
            {
                IEvaluation parent = datumAxis.Evaluation;
                if (!(parent is OblaLio.INominalFace))
                    parent = parent.GetParent<OblaLio.IPart>();
                return parent;
            }
            if (subject is OblaLio.Sketch.ISectionSketch) return null;
            // Relies on the subject referencing at least one drawing view, because the first one
            // in Views is returned as the parent.
            if (subject is ICarGridPresentation)
                return ((IHasDrawingViewReferences)subject).Views[0];

            IEvaluation internalParent = subject.Parent;
            // Objects directly under a design, drawing, presentation or document settings have no
            // API parent; GetRoot stops at the same four container kinds.
            if (internalParent is OblaLio.IDesign ||
                internalParent is OblaLio.Drawing.IDrawing ||
                internalParent is OblaLio.IPresentation ||
                internalParent is OblaLio.IDocumentSettings) return null;

            //Clean up the sketch curve container hierarchy
            if (internalParent is OblaLio.Sketch.ISketchCurveContainer &&
                !(internalParent is OblaLio.Drawing.IDrawingSheet || internalParent is OblaLio.IBlock ||
                internalParent is OblaLio.Sketch.ISectionSketch)) internalParent = internalParent.Parent;

            // Objects stored inside a dimension presentation or a table report that container's
            // own parent instead, so the container level is skipped.
            if (internalParent is IDimensionPresentation ||
                internalParent is ITable) internalParent = internalParent.Parent;

            // Sheet metal text replaces any earlier result with the parent of the nearest
            // instance-or-self component above the text's parent. It is reached only when the
            // top-level check above did not already return null.
            if (subject is OblaLio.SheetMetal.ISheetMetalText)
                internalParent = Occurrence.GetImmediateInstanceOrSelf<OblaLio.IComponent>(((OblaLio.SheetMetal.ISheetMetalText)subject).Parent).Parent;

            return internalParent;
        }

        /// <summary>
        /// Adds wrappers for the subject's internal children to the caller's list and returns that
        /// same list, so several calls can collect into one list.
        /// </summary>
        public static List<IDocObject> GetChildren(IDocObjectWrapper wrapper, List<IDocObject> children)
        {
            foreach (IEvaluation child in wrapper.Subject.GetChildren<IEvaluation>())
            {
                // Dummy named views are internal objects that are not exposed as children.
                if (IsDummyObject(child)) continue;
                IDocObject childWrapper = DocObjectGeneral.Wrap(child);
                // A base wrapper means the child has no more specific API type, so it is not
                // listed.
                if (childWrapper.IsBaseWrapper())
                    continue;
                OblaLio.Collections.CollectionHelper.AddAssertUnique(children, childWrapper);
            }
            return children;
        }

        /// <summary>
        /// Only named views can be dummies; the decision is left to PartHelper.IsDummyObject.
        /// </summary>
        private static bool IsDummyObject(IEvaluation obj)
        {
            return obj is OblaLio.INamedView &&
                global::OblaLio.Api.V23.PartHelper.IsDummyObject((OblaLio.INamedView)obj);
        }

        /// <summary>
        /// With the Conditional attribute, calls to this method, including the evaluation of their
        /// arguments, are left out of builds where DEBUG is not defined.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void ValidateChild<TDocObject>(this IDocObject parent, TDocObject child)
            where TDocObject : class, IDocObject
        {
        }

        /// <summary>
        /// Finds the master object just below the top-level container. An occurrence is first
        /// replaced by its root instance, so the result is always a master.
        /// </summary>
        public static DocObject GetRoot(IDocObjectWrapper wrapper)
        {
            IEvaluation obj = wrapper.Subject;
            if (obj is IOccurrence occ) obj = occ.RootInstance;
            IEvaluation parent = obj.Parent;
            // Climbs one parent at a time and returns the last object below a design, drawing,
            // presentation or document settings. For a chain face → body → part → design, the part
            // is wrapped and returned. If the chain ends in null without such a container, the
            // result is null.
            while (parent != null)
            {
                if (parent is OblaLio.IDesign ||
                    parent is OblaLio.Drawing.IDrawing ||
                    parent is OblaLio.IPresentation ||
                    parent is OblaLio.IDocumentSettings) return DocObject.Wrap(obj);
                obj = parent;
                parent = obj.Parent;
            }
            return null;
        }

        /// <summary>
        /// Walks API-level Parent links starting from the parent, so obj itself never counts even
        /// if it has the wanted type, and returns the nearest ancestor that matches, or null.
        /// </summary>
        public static TDocObject GetAncestor<TDocObject>(IDocObject obj) where TDocObject : class, IDocObject
        {
            for (IDocObject ancestor = obj.Parent; ancestor != null; ancestor = ancestor.Parent)
            {
                TDocObject typedAncestor = ancestor as TDocObject;
                if (typedAncestor != null) return typedAncestor;
            }
            return null;
        }

        public static IDocObject[] Filter<TDocObject>(this System.Collections.Generic.ICollection<TDocObject> collection, Type filterType)
            where TDocObject : class, IDocObject
        {
            // If TDocObject already satisfies filterType, every element passes, so the collection
            // is returned as an array without testing each element.
            if (TypeHelper.IsType(typeof(TDocObject), filterType))
            {
                // An existing TDocObject[] is returned as the same array object, not a copy,
                // through array covariance; other collections are copied into a new array.
                IDocObject[] docObjects = collection as TDocObject[] ??
                    OblaLio.Collections.CollectionHelper.ToArray<TDocObject>(collection);
                return docObjects;
            }
            OblaLio.Collections.LazyList<IDocObject> list = new OblaLio.Collections.LazyList<IDocObject>();
            foreach (TDocObject el in collection)
                if (TypeHelper.IsType(el, filterType)) list.Add(el);
            // The result array's element type is filterType itself, so a caller can cast it, for
            // example to IDesignFace[]. This cast needs filterType to be a reference type that
            // implements IDocObject.
            IDocObject[] result = (IDocObject[])Array.CreateInstance(filterType, list.Count);
            list.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// Collects the descendants of the wanted type, leaving out the starting object itself. A
        /// master type asked for from a non-master wrapper gives an empty collection.
        /// Occurrence-type searches also reach into instance contents, while master searches do
        /// not.
        /// </summary>
        public static System.Collections.Generic.ICollection<TDocObject> GetDescendants<TDocObject>(IDocObjectWrapper docObject)
            where TDocObject : class, IDocObject
        {
            Type descendantType = typeof(TDocObject);
            bool masters = TypeHelper.IsType<DocObject>(descendantType);
            if (masters && !(docObject is DocObject))
                return OblaLio.Collections.EmptyCollection<TDocObject>.Default;
            bool includeInstanceContent = !masters;
            OblaLio.Collections.LazyList<TDocObject> list = new OblaLio.Collections.LazyList<TDocObject>();
            foreach (IDocObjectWrapper child in WalkDescendants(docObject, descendantType, includeInstanceContent))
                if (child != docObject) list.Add((TDocObject)child);
            return list.List;
        }

        /// <summary>
        /// Finds every object of descendantType at or below subject. If subject matches, it is
        /// yielded. If it is an instance, the search continues inside its content. Otherwise the
        /// search first finds each registered parent type below subject by recursion and then asks
        /// those parents for children. For example, IDesignFace from a part: its parent
        /// IDesignBody, whose parent IPart matches the part; the part gives its bodies, and each
        /// body gives its faces.
        /// </summary>
        private static IEnumerable<IDocObjectWrapper> WalkDescendants(IDocObjectWrapper subject, Type descendantType, bool walkInstances)
        {
            // Instance contents are never entered when searching for master types, whatever the
            // caller passed.
            walkInstances = walkInstances && !TypeHelper.IsType<DocObject>(descendantType); //ignore for masters
            if (TypeHelper.IsType(subject, descendantType))
            {
                // When walkInstances is set and the match is not itself an instance, instances
                // below it are found without entering their contents, and then each instance's
                // content is searched.
                yield return subject;
                // if the subject is also an instance, we do not walk its content (we reached the endpoint of our walk)
                // if the subject is not an instance, but we are looking for sub-children of instances, start testing for those
                if (walkInstances && !(subject is IInstance))
                    foreach (IDocObjectWrapper instance in WalkDescendants(subject, typeof(IInstance), false))
                        foreach (IDocObjectWrapper content in WalkDescendants(instance, descendantType, true))
                            yield return content;
            }
            else
            {
                // An instance in the path is crossed by searching its content; a null content adds
                // nothing.
                if (subject is IInstance instance)
                {
                    IDocObjectWrapper content = (IDocObjectWrapper)instance.Content;
                    if (content != null)
                        foreach (IDocObjectWrapper child in WalkDescendants(content, descendantType, walkInstances))
                            yield return child;
                }
                else
                    foreach (Type type in WalkParentTypes(descendantType))
                        foreach (IDocObjectWrapper parent in WalkDescendants(subject, type, walkInstances))
                            foreach (IDocObjectWrapper child in parent.GetChildren(descendantType))
                            {
                                yield return child;
                                // Each found child is also searched for matches inside instances
                                // beneath it. The recursive call yields the child first because it
                                // matches, so that one result is skipped to avoid a duplicate.
                                if (walkInstances)
                                    foreach (IDocObjectWrapper c in WalkDescendants(child, descendantType, true))
                                        if (c != child) yield return c;
                            }
            }
        }

        /// <summary>
        /// The path runs from the outermost instance inward: each instance must lie in the template
        /// of the one before it, and the wrapper's root must be the last instance's template. With
        /// [A, B], B.Root must equal A.Template and wrapper.Root must equal B.Template. A null or
        /// empty path returns the wrapper unchanged.
        /// </summary>
        public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, IList<Instance> instancePath)
        {
            if (instancePath == null || instancePath.Count == 0) return wrapper;
            Instance previous = null;
            foreach (Instance instance in instancePath)
            {
                if (previous != null && instance.Root != previous.Template) throw InvalidInstancePath;
                previous = instance;
            }
            if (wrapper.Root != previous.Template) throw InvalidInstancePath;
            return DocObjectGeneral.Wrap(OblaLio.Occurrence.GetEquivalentOccurrence<IEvaluation,
                OblaLio.IInstance>(
                OblaLio.Collections.ListHelper.ConvertAll<ITransformInstance, OblaLio.IInstance>(
                Instance.Unwrap("instancePath", instancePath)), wrapper.Subject));
        }

        /// <summary>
        /// Reading this property throws an ArgumentException carrying the invalid-path message, so
        /// "throw InvalidInstancePath" raises that exception from inside the getter.
        /// </summary>
        private static ArgumentException InvalidInstancePath { get { throw new ArgumentException("Invalid instance path."); } }

        /// <summary>
        /// The one-instance form: the wrapper's root must be this instance's template, and the
        /// internal instance gives the matching occurrence of the subject.
        /// </summary>
        public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, Instance instance)
        {
            Argument.ObjectIsNotNull("instance", instance);
            if (wrapper.Root != instance.Template) throw new ArgumentException("Object root is not the template of the instance.");
            return DocObjectGeneral.Wrap(((OblaLio.IInstance)Instance.Unwrap("instance", instance)).GetOccurrence(wrapper.Subject));
        }

        /// <summary>
        /// Finds the occurrence of the subject that sits in the same instance context as
        /// companionOcc. Unlike the other two overloads, it makes no root check of its own.
        /// </summary>
        public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, IDocObject companionOcc)
        {
            Argument.ObjectIsNotNull("companionOcc", companionOcc);
            return DocObjectGeneral.Wrap(OblaLio.Occurrence.GetEquivalentOccurrence(
                DocObjectGeneral.Unwrap("companionOcc", companionOcc), wrapper.Subject));
        }

        /// <summary>
        /// Convenience method for determining base wrapper
        /// </summary>
        /// <param name="wrapper">The wrapper to check</param>
        /// <returns>Returns True if base wrapper</returns>
        public static bool IsBaseWrapper(this IDocObject wrapper)
        {
            // Compares exact runtime types, so subclasses of DocObject or DocObjectGeneral are not
            // base wrappers; only the two generic types count.
            Type type = wrapper.GetType();
            return type == typeof(DocObjectGeneral) || type == typeof(DocObject);
        }
    }
}
