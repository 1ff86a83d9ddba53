/*
 * Maps the engine's evaluation objects to API wrapper objects and answers tree queries over those
 * wrappers: document, parent, children, root, ancestors, descendants and occurrences. The static
 * constructor registers one wrapper creator per kind of object in a shared factory. It also
 * records, for each wrapper type, which wrapper types can directly contain it, splitting those
 * records into two tables by whether the type derives from DocObject. GetDescendants and
 * WalkDescendants use these containment records to find objects of a requested type: they first
 * search recursively for the possible containers, then ask each container for its children. When
 * the requested type is not a DocObject type, the walk also descends through instances into their
 * content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using OblaLio.Api.V19.Analysis;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Api.V19.Unsupported.Live;

namespace OblaLio.Api.V19
{
  using Live = OblaLio.Api.V19.Unsupported.Live;

  internal static class DocObjectHelper
  {
    #region ParentTypes

    /// <summary>
    /// Single factory shared by every wrapper-creation call here; creators are added in the static
    /// constructor and later through AddDiscoApiCreator or AddWrapperCreator.
    /// </summary>
    private static readonly ReusableWrapperFactory<IEvaluation, IDocObject> factory = new ReusableWrapperFactory<IEvaluation, IDocObject>();

    /// <summary>
    /// Allowed container types for wrapper types that derive from DocObject, keyed by the wrapper
    /// type.
    /// </summary>
    static readonly ExtensionManager<DocObject, Type[]> masterParentTable = new ExtensionManager<DocObject, Type[]>();
    /// <summary>
    /// Allowed container types for every other IDocObject type, mostly the interfaces, keyed the
    /// same way.
    /// </summary>
    static readonly ExtensionManager<IDocObject, Type[]> occParentTable = new ExtensionManager<IDocObject, Type[]>();

    /// <summary>
    /// Pairs each creator registration with the container types of the matching wrapper type. A
    /// type registered with no arguments, such as Part, Symbol, Section or DrawingSheet, has no
    /// container, so a descendant walk stops there and needs the starting object to be of that
    /// type.
    /// </summary>
    static DocObjectHelper()
    {
      factory.AddCreator(new DocObjectGeneral.Creator());
      // IDocObject names itself as its container, so a walk for plain IDocObject descendants
      // starts at the subject itself when it is an IDocObject.
      SetParentTypes<IDocObject>(typeof(IDocObject));
      factory.AddCreator(new InstanceGeneral.Creator());
      SetParentTypes<IInstance>(typeof(IPart), typeof(IDrawingSheet));
      factory.AddCreator(new ComponentGeneral.Creator());
      SetParentTypes<IComponent>(typeof(IPart));
      factory.AddCreator(new SymbolInsertGeneral.Creator());
      SetParentTypes<ISymbolInsert>(typeof(IDatumPlane), typeof(IDrawingSheet));
      factory.AddCreator(new PartGeneral.Creator());
      SetParentTypes<IPart>(typeof(IDrawingView));
      factory.AddCreator(new SymbolGeneral.Creator());
      SetParentTypes<ISymbol>();
      factory.AddCreator(new DesignMeshGeneral.Creator());
      SetParentTypes<IDesignMesh>(typeof(IPart));
      factory.AddCreator(new DesignMeshItemGeneral.Creator());
      SetParentTypes<IDesignMeshTopology>(typeof(IPart));
      factory.AddCreator(new DesignBodyGeneral.Creator());
      SetParentTypes<IDesignBody>(typeof(IPart));
      factory.AddCreator(new DesignFaceGeneral.Creator());
      SetParentTypes<IDesignFace>(typeof(IDesignBody));
      factory.AddCreator(new DesignEdgeGeneral.Creator());
      SetParentTypes<IDesignEdge>(typeof(IDesignBody));
      factory.AddCreator(new CurvePointGeneral.Creator());
      SetParentTypes<ICurvePoint>(typeof(IHasTrimmedCurve));
      factory.AddCreator(new DesignAxisGeneral.Creator());
      SetParentTypes<IDesignAxis>(typeof(IDesignFace), typeof(IPart));
      factory.AddCreator(new WireCurveGeneral.Creator());
      SetParentTypes<IWireCurve>(typeof(IPart), typeof(IDatumPlane), typeof(IDrawingSheet), typeof(ISection));
      factory.AddCreator(new DesignCurveGeneral.Creator());
      SetParentTypes<IDesignCurve>(typeof(IPart), typeof(IDatumPlane), typeof(IDrawingSheet));
      factory.AddCreator(new DesignCurveGroupGeneral.Creator());
      SetParentTypes<IDesignCurveGroup>(typeof(IPart), typeof(IDatumPlane), typeof(IDrawingSheet));
      factory.AddCreator(new NoteGeneral.Creator());
      SetParentTypes<INote>(typeof(IDatumPlane), typeof(IDrawingSheet));
      factory.AddCreator(new SurfaceFinishGeneral.Creator());
      SetParentTypes<ISurfaceFinish>(typeof(IDatumPlane), typeof(IDrawingSheet));
      factory.AddCreator(new BarcodeGeneral.Creator());
      SetParentTypes<IBarcode>(typeof(IDatumPlane), typeof(IDrawingSheet));
      factory.AddCreator(new TableGeneral.Creator());
      SetParentTypes<ITable>(typeof(IDatumPlane), typeof(IDrawingSheet));
      factory.AddCreator(new DatumFeatureSymbolGeneral.Creator());
      SetParentTypes<IDatumFeatureSymbol>(typeof(IDatumPlane), typeof(IDrawingSheet));
      factory.AddCreator(new DatumPlaneGeneral.Creator());
      SetParentTypes<IDatumPlane>(typeof(IPart));
      factory.AddCreator(new DatumLineGeneral.Creator());
      SetParentTypes<IDatumLine>(typeof(IPart));
      factory.AddCreator(new DatumPointGeneral.Creator());
      SetParentTypes<IDatumPoint>(typeof(IPart));
      factory.AddCreator(new DatumFeatureGeneral.Creator());
      SetParentTypes<IDatumFeature>(typeof(IPart));
      factory.AddCreator(new CoordinateSystemGeneral.Creator());
      SetParentTypes<ICoordinateSystem>(typeof(IPart));
      factory.AddCreator(new CoordinateAxisGeneral.Creator());
      SetParentTypes<ICoordinateAxis>(typeof(ICoordinateSystem));
      factory.AddCreator(new SpotWeldJointGeneral.Creator());
      SetParentTypes<ISpotWeldJoint>(typeof(IPart));
      factory.AddCreator(new PenStrokeGeneral.Creator());
      SetParentTypes<IPenStroke>(typeof(IPart), typeof(IDatumPlane), typeof(IDrawingSheet));
      factory.AddCreator(new SectionGeneral.Creator());
      SetParentTypes<ISection>();
      factory.AddCreator(new SectionCurveGeneral.Creator());
      SetParentTypes<ISectionCurve>(typeof(ISection));
      factory.AddCreator(new BeamGeneral.Creator());
      SetParentTypes<IBeam>(typeof(IPart));
      factory.AddCreator(new ImageGeneral.Creator());
      SetParentTypes<IImage>(typeof(IPart), typeof(IDrawingSheet));
      factory.AddCreator(new CustomObjectGeneral.Creator());
      SetParentTypes<ICustomObject>(typeof(IPart), typeof(IDrawingSheet));
      factory.AddCreator(new MatingConditionGeneral.Creator());
      SetParentTypes<IMatingCondition>(typeof(IPart));
      factory.AddCreator(new HoleGeneral.Creator());
      SetParentTypes<IHole>(typeof(IPart));
      factory.AddCreator(new FacePointGeneral.Creator());
      SetParentTypes<IFacePoint>(typeof(IDesignFace));
      factory.AddCreator(new EdgeSizeControlGeneral.Creator());
      SetParentTypes<IEdgeSizeControl>(typeof(IPart));
      factory.AddCreator(new BlockingGeneral.Creator());
      SetParentTypes<BlockingGeneral>(typeof(IPart));
      factory.AddCreator(new BlockVolumeGeneral.Creator());
      SetParentTypes<BlockVolumeGeneral>(typeof(IBlocking));
      factory.AddCreator(new BlockEdgeGeneral.Creator());
      SetParentTypes<BlockEdgeGeneral>(typeof(IBlocking));
      factory.AddCreator(new BlockVertexGeneral.Creator());
      SetParentTypes<BlockVertexGeneral>(typeof(IBlocking));
      factory.AddCreator(new BlockFaceGeneral.Creator());
      SetParentTypes<BlockFaceGeneral>(typeof(IBlocking));
      factory.AddCreator(new BlockMaterialGeneral.Creator());
      SetParentTypes<BlockMaterialGeneral>(typeof(IBlocking));
      factory.AddCreator(new BlockMeshAnalysisGeneral.Creator());
      SetParentTypes<BlockMeshAnalysisGeneral>(typeof(IDesignBody));
      factory.AddCreator(new MeshSettingsGeneral.Creator());
      SetParentTypes<IMeshBodySettings>(typeof(IPart));
      factory.AddCreator(new SheetMetalFeatureGeneral.Creator());
      SetParentTypes<ISheetMetalFeature>(typeof(IPart));
      // The bend and form entries that follow record containers only; no creator is added between
      // them.
      SetParentTypes<IBend>(typeof(IPart));
      SetParentTypes<ICylindricalBend>(typeof(IPart));
      SetParentTypes<IConicalBend>(typeof(IPart));
      SetParentTypes<IJoggleBend>(typeof(IPart));
      SetParentTypes<IHemBend>(typeof(IPart));
      factory.AddCreator(new SheetMetalFormGeneral.Creator());
      SetParentTypes<ISheetMetalForm>(typeof(IPart));
      SetParentTypes<ICupForm>(typeof(IPart));
      SetParentTypes<ICutoutForm>(typeof(IPart));
      SetParentTypes<IExtrusionForm>(typeof(IPart));
      SetParentTypes<IKnockoutForm>(typeof(IPart));
      SetParentTypes<ICountersinkForm>(typeof(IPart));
      SetParentTypes<IRaisedCountersinkForm>(typeof(IPart));
      SetParentTypes<IThreadPunchForm>(typeof(IPart));
      SetParentTypes<IBridgeForm>(typeof(IPart));
      SetParentTypes<ICardGuideForm>(typeof(IPart));
      SetParentTypes<ILouverForm>(typeof(IPart));
      SetParentTypes<IBossForm>(typeof(IPart));
      SetParentTypes<IDimpleForm>(typeof(IPart));
      SetParentTypes<ICustomForm>(typeof(IPart));
      factory.AddCreator(new BeadGeneral.Creator());
      SetParentTypes<IBead>(typeof(IPart));
      factory.AddCreator(new GussetGeneral.Creator());
      SetParentTypes<IGusset>(typeof(IPart));
      factory.AddCreator(new MarkerGeneral.Creator());
      SetParentTypes<IMarker>(typeof(IPart));
      factory.AddCreator(new CrossBreakGeneral.Creator());
      SetParentTypes<ICrossBreak>(typeof(IPart));
      factory.AddCreator(new SheetMetalCornerGeneral.Creator());
      SetParentTypes<ISheetMetalCorner>(typeof(IPart));
      factory.AddCreator(new LightweightNoteGeneral.Creator());
      SetParentTypes<ILightweightNote>(typeof(IPart));

      // The same kinds are registered again under their DocObject-derived types, and they point to
      // DocObject-derived containers. These entries go to masterParentTable, while the interface
      // entries above go to occParentTable.
      factory.AddCreator(new DocObject.Creator());
      SetParentTypes<DocObject>(typeof(DocObject));
      factory.AddCreator(new Instance.Creator());
      SetParentTypes<Instance>(typeof(Part), typeof(DrawingSheet));
      factory.AddCreator(new Component.Creator());
      SetParentTypes<Component>(typeof(Part));
      factory.AddCreator(new SymbolInsert.Creator());
      SetParentTypes<SymbolInsert>(typeof(DatumPlane), typeof(DrawingSheet));
      factory.AddCreator(new Part.Creator());
      SetParentTypes<Part>();
      factory.AddCreator(new Symbol.Creator());
      SetParentTypes<Symbol>();
      factory.AddCreator(new DesignMesh.Creator());
      SetParentTypes<DesignMesh>(typeof(Part));
      factory.AddCreator(new DesignMeshItem.Creator());
      SetParentTypes<DesignMeshTopology>(typeof(Part));
      factory.AddCreator(new DesignBody.Creator());
      SetParentTypes<DesignBody>(typeof(Part));
      factory.AddCreator(new DesignFace.Creator());
      SetParentTypes<DesignFace>(typeof(DesignBody));
      factory.AddCreator(new DesignEdge.Creator());
      SetParentTypes<DesignEdge>(typeof(DesignBody));
      factory.AddCreator(new CurvePoint.Creator());
      SetParentTypes<CurvePoint>(typeof(IHasTrimmedCurve));
      factory.AddCreator(new DesignAxis.Creator());
      SetParentTypes<DesignAxis>(typeof(DesignFace), typeof(Part));
      factory.AddCreator(new WireCurve.Creator());
      SetParentTypes<WireCurve>(typeof(Part), typeof(DatumPlane), typeof(DrawingSheet), typeof(Section));
      factory.AddCreator(new DesignCurve.Creator());
      SetParentTypes<DesignCurve>(typeof(Part), typeof(DatumPlane), typeof(DrawingSheet));
      factory.AddCreator(new DesignCurveGroup.Creator());
      SetParentTypes<DesignCurveGroup>(typeof(Part), typeof(DatumPlane), typeof(DrawingSheet));
      factory.AddCreator(new Note.Creator());
      SetParentTypes<Note>(typeof(DatumPlane), typeof(DrawingSheet));
      factory.AddCreator(new SurfaceFinish.Creator());
      SetParentTypes<SurfaceFinish>(typeof(DatumPlane), typeof(DrawingSheet));
      factory.AddCreator(new Barcode.Creator());
      SetParentTypes<Barcode>(typeof(DatumPlane), typeof(DrawingSheet));
      factory.AddCreator(new Table.Creator());
      SetParentTypes<Table>(typeof(DatumPlane), typeof(DrawingSheet));
      factory.AddCreator(new DatumFeatureSymbol.Creator());
      SetParentTypes<DatumFeatureSymbol>(typeof(DatumPlane), typeof(DrawingSheet));
      factory.AddCreator(new DatumPlane.Creator());
      SetParentTypes<DatumPlane>(typeof(Part));
      factory.AddCreator(new DatumLine.Creator());
      SetParentTypes<DatumLine>(typeof(Part));
      factory.AddCreator(new DatumPoint.Creator());
      SetParentTypes<DatumPoint>(typeof(Part));
      factory.AddCreator(new DatumFeature.Creator());
      SetParentTypes<DatumFeature>(typeof(Part));
      factory.AddCreator(new CoordinateSystem.Creator());
      SetParentTypes<CoordinateSystem>(typeof(Part));
      factory.AddCreator(new CoordinateAxis.Creator());
      SetParentTypes<CoordinateAxis>(typeof(CoordinateSystem));
      factory.AddCreator(new SpotWeldJoint.Creator());
      SetParentTypes<SpotWeldJoint>(typeof(Part));
      factory.AddCreator(new PenStroke.Creator());
      SetParentTypes<PenStroke>(typeof(Part), typeof(DatumPlane), typeof(DrawingSheet));
      factory.AddCreator(new Section.Creator());
      SetParentTypes<Section>();
      factory.AddCreator(new SectionCurve.Creator());
      SetParentTypes<SectionCurve>(typeof(Section));
      factory.AddCreator(new Beam.Creator());
      SetParentTypes<Beam>(typeof(Part));
      factory.AddCreator(new Image.Creator());
      SetParentTypes<Image>(typeof(Part), typeof(DrawingSheet));
      factory.AddCreator(new CustomObject.Creator());
      SetParentTypes<CustomObject>(typeof(Part), typeof(DrawingSheet));
      factory.AddCreator(new SheetMetalForm.Creator());
      SetParentTypes<SheetMetalForm>(typeof(Part));
      factory.AddCreator(new MatingCondition.Creator());
      SetParentTypes<MatingCondition>(typeof(Part));
      factory.AddCreator(new Hole.Creator());
      SetParentTypes<Hole>(typeof(Part));
      factory.AddCreator(new FacePoint.Creator());
      SetParentTypes<FacePoint>(typeof(DesignFace));
      factory.AddCreator(new EdgeSizeControl.Creator());
      SetParentTypes<EdgeSizeControl>(typeof(Part));
      factory.AddCreator(new FaceSizeControl.Creator());
      SetParentTypes<FaceSizeControl>(typeof(Part));
      factory.AddCreator(new Blocking.Creator());
      SetParentTypes<Blocking>(typeof(Part));
      factory.AddCreator(new BlockVolume.Creator());
      SetParentTypes<BlockVolume>(typeof(Blocking));
      factory.AddCreator(new BlockEdge.Creator());
      SetParentTypes<BlockEdge>(typeof(Blocking));
      factory.AddCreator(new BlockVertex.Creator());
      SetParentTypes<BlockVertex>(typeof(Blocking));
      factory.AddCreator(new BlockFace.Creator());
      SetParentTypes<BlockFace>(typeof(Blocking));
      factory.AddCreator(new BlockMaterial.Creator());
      SetParentTypes<BlockMaterial>(typeof(Blocking));
      factory.AddCreator(new BlockMeshAnalysis.Creator());
      SetParentTypes<BlockMeshAnalysis>(typeof(DesignBody));
      factory.AddCreator(new MeshBodySettings.Creator());
      SetParentTypes<MeshBodySettings>(typeof(Part));
      factory.AddCreator(new SheetMetalFeature.Creator());
      SetParentTypes<SheetMetalFeature>(typeof(Part));
      SetParentTypes<Bend>(typeof(Part));
      SetParentTypes<CylindricalBend>(typeof(Part));
      SetParentTypes<ConicalBend>(typeof(Part));
      SetParentTypes<JoggleBend>(typeof(Part));
      SetParentTypes<HemBend>(typeof(Part));
      factory.AddCreator(new SheetMetalForm.Creator());
      SetParentTypes<SheetMetalForm>(typeof(Part));
      SetParentTypes<CupForm>(typeof(Part));
      SetParentTypes<CutoutForm>(typeof(Part));
      SetParentTypes<ExtrusionForm>(typeof(Part));
      SetParentTypes<KnockoutForm>(typeof(Part));
      SetParentTypes<CountersinkForm>(typeof(Part));
      SetParentTypes<RaisedCountersinkForm>(typeof(Part));
      SetParentTypes<ThreadPunchForm>(typeof(Part));
      SetParentTypes<BridgeForm>(typeof(Part));
      SetParentTypes<CardGuideForm>(typeof(Part));
      SetParentTypes<LouverForm>(typeof(Part));
      SetParentTypes<BossForm>(typeof(Part));
      SetParentTypes<DimpleForm>(typeof(Part));
      SetParentTypes<CustomForm>(typeof(Part));
      factory.AddCreator(new Bead.Creator());
      SetParentTypes<Bead>(typeof(Part));
      factory.AddCreator(new Gusset.Creator());
      SetParentTypes<Gusset>(typeof(Part));
      factory.AddCreator(new Marker.Creator());
      SetParentTypes<Marker>(typeof(Part));
      factory.AddCreator(new CrossBreak.Creator());
      SetParentTypes<CrossBreak>(typeof(Part));
      factory.AddCreator(new SheetMetalCorner.Creator());
      SetParentTypes<SheetMetalCorner>(typeof(Part));
      factory.AddCreator(new LightweightNote.Creator());
      SetParentTypes<LightweightNote>(typeof(Part));

      // From here both the class and its interface are registered with the same containers, side
      // by side.
      factory.AddCreator(new DrawingSheet.Creator());
      SetParentTypes<DrawingSheet>();
      SetParentTypes<IDrawingSheet>();
      factory.AddCreator(new DrawingView.Creator());
      SetParentTypes<DrawingView>(typeof(DrawingSheet));
      SetParentTypes<IDrawingView>(typeof(DrawingSheet));
      factory.AddCreator(new Layer.Creator());
      SetParentTypes<Layer>();
      SetParentTypes<ILayer>();
      factory.AddCreator(new Group.Creator());
      SetParentTypes<Group>();
      SetParentTypes<IGroup>();
      factory.AddCreator(new LayoutGrid.Creator());
      SetParentTypes<LayoutGrid>(typeof(DrawingView));
      SetParentTypes<ILayoutGrid>(typeof(DrawingView));
      factory.AddCreator(new AppearanceState.Creator());
      SetParentTypes<AppearanceState>(typeof(Part));
      SetParentTypes<IAppearanceState>(typeof(Part));
      factory.AddCreator(new Units.Creator());
      SetParentTypes<Units>(typeof(DrawingView));

      factory.AddCreator(new LightweightCustomObject.Creator());
      SetParentTypes<LightweightCustomObject>(typeof(Part));
      SetParentTypes<LightweightCustomObject>(typeof(Part));

      // Types under the Live alias come from OblaLio.Api.V19.Unsupported.Live.
      factory.AddCreator(new Live.Solution.Creator());
      // The Live types each name Part as their only container.
      SetParentTypes<Live.Solution>(typeof(Part));
      factory.AddCreator(new Live.BoundaryCondition.Creator());
      SetParentTypes<Live.BoundaryCondition>(typeof(Part));
      factory.AddCreator(new Live.FullConvectionBoundaryCondition.Creator());
      SetParentTypes<Live.FullConvectionBoundaryCondition>(typeof(Part));
      factory.AddCreator(new Live.SupportBoundaryCondition.Creator());
      SetParentTypes<Live.SupportBoundaryCondition>(typeof(Part));
      factory.AddCreator(new Live.MassBoundaryCondition.Creator());
      SetParentTypes<Live.MassBoundaryCondition>(typeof(Part));
      factory.AddCreator(new Live.RemoteForceBoundaryCondition.Creator());
      SetParentTypes<Live.RemoteForceBoundaryCondition>(typeof(Part));
      factory.AddCreator(new Live.RotationalVelocityBoundaryCondition.Creator());
      SetParentTypes<Live.RotationalVelocityBoundaryCondition>(typeof(Part));
      factory.AddCreator(new Live.Calculator.Creator());
      SetParentTypes<Live.Calculator>(typeof(Part));
    }

    /// <summary>
    /// Adds a creator to the same factory that CreateWrapper uses, exactly as AddWrapperCreator
    /// does.
    /// </summary>
    public static void AddDiscoApiCreator(WrapperCreator<IEvaluation, IDocObject> creator)
    {
      factory.AddCreator(creator);
    }

    /// <summary>
    /// Chooses the table by the generic type argument. Calling it again for the same type passes a
    /// second entry to that table's AddExtension.
    /// </summary>
    private static void SetParentTypes<TDocObject>(params Type[] parentTypes) where TDocObject : IDocObject
    {
      Type type = typeof(TDocObject);
      if (TypeHelper.IsType<DocObject>(type))
      {
        masterParentTable.AddExtension(type, parentTypes);
      }
      else
      {
        occParentTable.AddExtension(type, parentTypes);
      }
    }

    private static IEnumerable<Type> WalkParentTypes(Type type)
    {
      // Reads from the same table that SetParentTypes wrote to for this type. A type with no entry
      // gives an empty sequence, so a recursive walk through it yields nothing.
      Type[] parentTypes =
        TypeHelper.IsType<DocObject>(type) ? masterParentTable.GetExtension(type) : occParentTable.GetExtension(type);
      // ReSharper disable AssignNullToNotNullAttribute
      return parentTypes ?? OblaLio.Collections.EmptyArray<Type>.Default;
      // ReSharper restore AssignNullToNotNullAttribute
    }
    #endregion

    #region WrapperCreation


    /// <summary>
    /// Delegates the choice of wrapper for the subject to the creators registered in the factory.
    /// </summary>
    public static IDocObject CreateWrapper(IEvaluation subject)
    {
      return factory.CreateWrapper(subject);
    }

    public static void AddWrapperCreator(WrapperCreator<IEvaluation, IDocObject> creator)
    {
      factory.AddCreator(creator);
    }

    /// <summary>
    /// Asks the factory to drop whatever wrapper it holds for this subject.
    /// </summary>
    public static void RemoveWrapper(IEvaluation subject)
    {
      factory.RemoveWrapper(subject);
    }
    #endregion

    #region Standard implementations

    /// <summary>
    /// Section sketches and section curves have no document, so they get null; every other subject
    /// is wrapped from its evaluation context's document.
    /// </summary>
    public static Document GetDocument(IEvaluation subject)
    {
      if (subject is OblaLio.Sketch.ISectionSketch || subject is ISectionCurve)
        return null;
      return Document.Wrap(subject.Context.Document);
    }

    /// <summary>
    /// Gives the evaluation to use as the API parent of a subject. Returning null marks a top-level
    /// object. Several engine containers are skipped, so that the API tree is flatter than the
    /// engine tree.
    /// </summary>
    public static IEvaluation GetInternalParent(this IEvaluation subject)
    {
      IDatumAxis axisSubject = subject as IDatumAxis;
      if (axisSubject != null)
      {
        IEvaluation evaluation = axisSubject.Evaluation;
        // A datum axis on a nominal face is parented to that face. Otherwise it is parented to the
        // nearest IPart above its evaluation.
        if (!(evaluation is INominalFace))
          return evaluation.GetParent<OblaLio.IPart>();
        return evaluation;
      }
      if (subject is OblaLio.Sketch.ISectionSketch)
        return null;
      // A grid presentation takes its first referenced drawing view as its parent.
      ICarGridPresentation carGridPres = subject as ICarGridPresentation;
      if (carGridPres != null) return ((IHasDrawingViewReferences)carGridPres).Views[0];
      IEvaluation parent = subject.Parent;
      // Objects held directly by the design, drawing, presentation or document settings are top
      // level and have no API parent.
      if (parent is IDesign || parent is OblaLio.Drawing.IDrawing || parent is IPresentation || parent is IDocumentSettings)
        return null;
      // A sketch curve container is passed over, so its curves report the container's parent.
      // Drawing sheets, blocks and section sketches are kept as real parents.
      if (parent is OblaLio.Sketch.ISketchCurveContainer && !(parent is OblaLio.Drawing.IDrawingSheet) && !(parent is IBlock)
        && !(parent is OblaLio.Sketch.ISectionSketch))
      {
        parent = parent.Parent;
      }
      // Dimension presentations and tables are passed over in the same way.
      if (parent is IDimensionPresentation || parent is ITable) parent = parent.Parent;
      OblaLio.SheetMetal.ISheetMetalText wrappedSMText = subject as OblaLio.SheetMetal.ISheetMetalText;
      // Sheet metal text ignores the result above. Its parent is the parent of the component
      // reached from the text's own parent, taking the immediate instance when there is one and
      // that object itself otherwise.
      if (wrappedSMText != null) parent = Occurrence.GetImmediateInstanceOrSelf<OblaLio.IComponent>(wrappedSMText.Parent).Parent;
      return parent;
    }

    /// <summary>
    /// Appends to the caller's list rather than replacing it. The subject's children are read fresh
    /// on every call, so the list reflects the current engine state.
    /// </summary>
    public static List<IDocObject> GetChildren(IDocObjectWrapper wrapper, List<IDocObject> children)
    {
      // recalculate the list of children every time
      foreach (IEvaluation child in wrapper.Subject.GetChildren<IEvaluation>())
      {
        // Named views that PartHelper reports as dummy objects never appear as children.
        if (IsDummyObject(child))
          continue;
        IDocObject wrapped = DocObjectGeneral.Wrap(child);
        // Children that only get a generic wrapper, of exactly DocObjectGeneral or DocObject, are
        // left out.
        if (IsBaseWrapper(wrapped)) //for now ignore the interfaces we don't know
          continue;

        // A wrapper already in the list is not expected again; the helper's name marks uniqueness
        // as asserted rather than enforced by skipping.
        OblaLio.Collections.CollectionHelper.AddAssertUnique<IDocObject>(children, wrapped);
      }

      return children;
    }

    /// <summary>
    /// Only INamedView subjects can count as dummies; every other evaluation returns false.
    /// </summary>
    private static bool IsDummyObject(IEvaluation obj)
    {
      INamedView namedView = obj as INamedView;
      if (namedView != null && PartHelper.IsDummyObject(namedView)) return true;
      return false;
    }

    /// <summary>
    /// Because of the Conditional attribute, calls to this method are removed from builds where
    /// DEBUG is not defined, so its arguments are not evaluated there.
    /// </summary>
    [Conditional("DEBUG")]
    public static void ValidateChild<TDocObject>(this IDocObject parent, TDocObject child)
      where TDocObject : class, IDocObject
    {
    }

    /// <summary>
    /// Climbs parent links until it reaches an object held directly by a design, drawing,
    /// presentation or document settings, and wraps that object. It returns null when the chain
    /// ends first.
    /// </summary>
    public static DocObject GetRoot(IDocObjectWrapper wrapper)
    {
      IEvaluation subject = wrapper.Subject;
      IOccurrence occSubject = subject as IOccurrence;
      // An occurrence is climbed from its root instance, so the result is a root in the top-level
      // document, not inside the instanced template.
      if (occSubject != null) subject = occSubject.RootInstance;
      do
      {
        IEvaluation parent = subject.Parent;
        if (parent is IDesign || parent is OblaLio.Drawing.IDrawing || parent is IPresentation || parent is IDocumentSettings) return DocObject.Wrap(subject);
        subject = parent;
      } while (subject != null);
      return null;
    }

    /// <summary>
    /// Starts from the object's parent, so the object itself is never returned even when it matches
    /// TDocObject.
    /// </summary>
    public static TDocObject GetAncestor<TDocObject>(IDocObject obj)
      where TDocObject : class, IDocObject
    {
      for (IDocObject parent = obj.Parent; parent != null; parent = parent.Parent)
      {
        TDocObject typedParent = parent as TDocObject;
        if (typedParent != null) return typedParent;
      }
      return null;
    }

    /// <summary>
    /// Returns an array whose element type is filterType, holding the members of the collection
    /// that are of that type.
    /// </summary>
    public static IDocObject[] Filter<TDocObject>(this ICollection<TDocObject> collection, Type filterType)
      where TDocObject : class, IDocObject
    {
      // When every element already fits filterType and the collection is itself an array of
      // TDocObject, that array is returned without copying. Callers then share it with the
      // collection's owner.
      if (TypeHelper.IsType(typeof(TDocObject), filterType) && collection is TDocObject[])
        return (TDocObject[])collection;
      if (TypeHelper.IsType(typeof(TDocObject), filterType))
        return OblaLio.Collections.CollectionHelper.ToArray<TDocObject>(collection);
      else
      {
        // Otherwise each element is tested one by one. An empty collection gives an empty
        // filterType array.
        OblaLio.Collections.LazyList<IDocObject> result = new OblaLio.Collections.LazyList<IDocObject>();
        foreach (TDocObject child in collection)
        {
          if (TypeHelper.IsType(child, filterType))
            result.Add(child);
        }

        // The array is created with filterType as its element type, for example a Note[] when
        // filtering by Note. The cast to IDocObject[] then relies on array covariance, so
        // filterType has to be a reference type that implements IDocObject.
        IDocObject[] filteredCollection = (IDocObject[])Array.CreateInstance(filterType, result.Count);
        result.CopyTo(filteredCollection, 0);
        return filteredCollection;
      }
    }

    /// <summary>
    /// Collects every descendant of type TDocObject under the wrapper, excluding the wrapper
    /// itself, through WalkDescendants.
    /// </summary>
    public static ICollection<TDocObject> GetDescendants<TDocObject>(IDocObjectWrapper docObject)
      where TDocObject : class, IDocObject
    {
      Type type = typeof(TDocObject);
      bool typeIsMaster = TypeHelper.IsType<DocObject>(type);
      // DocObject-derived types are registered with DocObject-derived containers, so they are
      // searched only from DocObject wrappers; any other start gives an empty collection.
      if (typeIsMaster && !(docObject is DocObject))
        return OblaLio.Collections.EmptyCollection<TDocObject>.Default;

      // Only interface-style types search through instances. For DocObject-derived types the walk
      // stays inside the starting object's own tree.
      bool walkInstances = !typeIsMaster;
      OblaLio.Collections.LazyList<TDocObject> results = new OblaLio.Collections.LazyList<TDocObject>();
      foreach (IDocObjectWrapper child in WalkDescendants(docObject, type, walkInstances))
      {
        // WalkDescendants yields its starting object first when that object already matches the
        // type, so it is skipped here.
        if (child == docObject) continue;
        results.Add((TDocObject)child);
      }
      return results.List;
    }

    /// <summary>
    /// Recursive search built on the containment tables. Example from a Part for DesignFace: the
    /// part is not a face, so the walk looks for DesignBody containers. That search looks for Part
    /// containers, which yields the part itself. The part's DesignBody children are then yielded,
    /// and each body's DesignFace children.
    /// </summary>
    private static IEnumerable<IDocObjectWrapper> WalkDescendants(IDocObjectWrapper subject, Type descendantType, bool walkInstances)
    {
      // Walking through instances is never done for DocObject-derived target types, whatever the
      // caller passes.
      walkInstances = walkInstances && !TypeHelper.IsType<DocObject>(descendantType);
      // A match is yielded and its own children are not searched for more of the same type. Nested
      // matches are found only by the instance branch below or by a caller's own recursion.
      if (TypeHelper.IsType(subject, descendantType))
      {
        yield return subject;
        // When the match is not an instance itself, every instance beneath it is found and
        // searched for the target type. Matches inside instanced content are then included.
        if (walkInstances && !(subject is IInstance))
        {
          foreach (IDocObjectWrapper instance in WalkDescendants(subject, typeof(IInstance), false))
          {
            foreach (IDocObjectWrapper child in WalkDescendants(instance, descendantType, true))
            {
              yield return child;
            }
          }
        }
        // This stops the search below a match, so the container-based search below runs only for
        // subjects that do not match.
        yield break;
      }

      // An instance holds nothing as children of its own here; the search continues in its
      // content, if there is any.
      IInstance inst = subject as IInstance;
      if (inst != null)
      {
        IDocObjectWrapper content = (IDocObjectWrapper)inst.Content;
        if (content != null)
        {
          foreach (IDocObjectWrapper child in WalkDescendants(content, descendantType, walkInstances))
          {
            yield return child;
          }
        }
      }
      else
      {
        // The subject is searched for each allowed container type of the target, and the
        // container's direct children of the target type are collected. A type with several
        // container types, such as Note under DatumPlane or DrawingSheet, is searched once for
        // each of them.
        foreach (Type parentType in WalkParentTypes(descendantType))
        {
          foreach (IDocObjectWrapper parent in WalkDescendants(subject, parentType, walkInstances))
          {
            foreach (IDocObjectWrapper child in parent.GetChildren(descendantType))
            {
              yield return child;
              // While walking through instances, each found child is also searched beneath itself,
              // which reaches instances nested below it.
              if (walkInstances)
              {
                foreach (IDocObjectWrapper newChild in WalkDescendants(child, descendantType, true))
                {
                  // The recursive call yields the child itself first, because the child matches
                  // the type; that child was already yielded just above.
                  if (newChild == child) continue;
                  yield return newChild;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Maps the wrapper's object into the occurrence reached through a chain of instances,
    /// outermost first. A null or empty path returns the wrapper unchanged.
    /// </summary>
    public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, IList<Instance> instancePath)
    {
      if (instancePath == null || instancePath.Count == 0)
        return wrapper;

      Instance prevInstance = null;
      foreach (Instance instance in instancePath)
      {
        // Each instance must sit in the template of the one before it. For a path [A, B], B.Root
        // must equal A.Template, and then the wrapper's root must equal B.Template.
        if (prevInstance != null && instance.Root != prevInstance.Template)
          throw InvalidInstancePath;
        prevInstance = instance;
      }
      if (wrapper.Root != prevInstance.Template)
        throw InvalidInstancePath;
      // The path is unwrapped to engine instances, converted to the engine instance type, and
      // resolved by Occurrence.GetEquivalentOccurrence against the subject. The result is wrapped
      // again.
      return DocObjectGeneral.Wrap(Occurrence.GetEquivalentOccurrence(OblaLio.Collections.ListHelper.ConvertAll<ITransformInstance, OblaLio.IInstance>(Instance.Unwrap("instancePath", instancePath)), wrapper.Subject));
    }

    /// <summary>
    /// A new exception object is built on each read, so each throw gets its own instance.
    /// </summary>
    private static ArgumentException InvalidInstancePath
    {
      get { return new ArgumentException("Invalid instance path."); }
    }

    /// <summary>
    /// Maps the wrapper's object into a single instance. It throws when the instance is null or
    /// when the object's root is not that instance's template.
    /// </summary>
    public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, Instance instance)
    {
      Argument.ObjectIsNotNull("instance", instance);
      if (wrapper.Root != instance.Template)
        throw new ArgumentException("Object root is not the template of the instance.");
      return DocObjectGeneral.Wrap(((OblaLio.IInstance)Instance.Unwrap("instance", instance)).GetOccurrence(wrapper.Subject));
    }

    /// <summary>
    /// Finds the occurrence of this object that sits in the same instance context as companionOcc,
    /// through Occurrence.GetEquivalentOccurrence. Here the root is not checked first.
    /// </summary>
    public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, IDocObject companionOcc)
    {
      Argument.ObjectIsNotNull("companionOcc", companionOcc);
      return DocObjectGeneral.Wrap(Occurrence.GetEquivalentOccurrence(DocObjectGeneral.Unwrap("companionOcc", companionOcc), wrapper.Subject));
    }

    /// <summary>
    /// The type must match exactly, so subclasses of DocObject never count as base wrappers; only
    /// objects for which no more specific wrapper was chosen do.
    /// </summary>
    public static bool IsBaseWrapper(this IDocObject wrapper)
    {
      Type type = wrapper.GetType();
      return type == typeof(DocObjectGeneral) || type == typeof(DocObject);
    }

    #endregion
  }
}
