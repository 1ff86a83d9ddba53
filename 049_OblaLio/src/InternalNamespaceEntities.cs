/*
 * Declares the shared contracts for drawing annotations: detail-view boundaries and their drag
 * handles, broken-out section handles, center lines with their offset tables, published composite
 * cross sections and projection-arrow notes. Most come in pairs or chains: a definition's
 * GetEvaluation returns the evaluation whose Definition points back to it, and each handle's
 * Parent names the object one level up. Typical chains run from an inner handle to a boundary
 * handle to a view region, or from a graphics handle to the detail-view graphics to its owning
 * evaluation. Center lines add an enum of offset slots that keys several tables, so its numbering
 * is shared state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
  public enum DetailViewBoundaryPointHandleType
  {
    /// <summary>
    /// Attachment is 0 and TranslationPoint is 1; the two aliases below also equal 0, so a value of
    /// 0 matches all three names.
    /// </summary>
    Attachment,
    TranslationPoint,
    // The detail view tool's spelling of the region's attachment point.
    RegionAttachmentPoint = Attachment,
    // The broken-out section tool's spelling of the attachment point.
    AttachmentPoint = Attachment
  }

  /// <summary>
  /// A boundary exposes several shapes side by side: a plane, a spline polyline, a circle and a
  /// composite curve. It inherits both the generic and the non-generic implicit evaluation index.
  /// </summary>
  public interface IBrokenOutBoundaryHandle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex, ISelectionHitComparable, IHighlightable, IDeleteParent
  {
    /// <summary>
    /// Points up to the owning view region; the inner handles below point to this boundary in turn.
    /// </summary>
    IViewRegion Parent { get; set; }

    IMoniker<IBrokenOutBoundaryHandle> GetTargetMoniker(IEvalContext sourceContext);

    IPlane Plane { get; }

    Point3D[] SplinePolyline { get; }

    ICircle CircleBoundary { get; }

    /// <summary>
    /// Nullable: a boundary may lack either point, so callers must check HasValue before reading
    /// it.
    /// </summary>
    Point3D? AttachmentPoint { get; }

    Point3D? TranslationPoint { get; }

    IViewCrossSectionInfo XsecInfo { get; }

    CompositeCurve CompositeCurve { get; }

    /// <summary>
    /// Settable, unlike the geometry members above, which are read-only.
    /// </summary>
    double Depth { get; set; }

    void HighlightAll(IEvaluation highlightedEval, GraphicsScene graphicsScene, SelectionStyle selectionStyle, bool renderBoundary, bool renderChildren, bool renderLine);
  }

  /// <summary>
  /// Mirrors IDetailViewGraphicsHandle member for member, but its Parent is a broken-out boundary
  /// handle rather than detail-view graphics.
  /// </summary>
  public interface IBrokenOutBoundaryInnerHandle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, ISelectionHitComparable, IHighlightable
  {
    IBrokenOutBoundaryHandle Parent { get; set; }

    IOccurrence CreateOccurrence(IInstance instance);

    DetailViewGraphicsHandleIndex Index { get; }

    /// <summary>
    /// Try pattern: a false return means the handle has no trimmed curve, and the out value should
    /// then be ignored.
    /// </summary>
    bool TryGetTrimmedCurve(out ITrimmedCurve trimCurve);
  }
  
  public interface IHasDetailNote
  {
    OblaLio.Annotations.INote DetailNote { get; }
  }

  /// <summary>
  /// Pairs with IDetailViewPresentationDef, since Definition returns the def and the def's
  /// GetEvaluation returns this type for a given context.
  /// </summary>
  public interface IDetailViewPresentation : IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasMoniker<IDetailViewPresentation>, IDetailViewPresentationBasic, IHasDetailNote, IHasDetailViewEvaluation, IHasMoniker<IHasDetailViewEvaluation>, IHasDetailView, IAnnotationBase, IBounded
  {
    /// <summary>
    /// Redeclares Moniker typed to this interface, so callers get the narrow moniker without a
    /// cast.
    /// </summary>
    IMoniker<IDetailViewPresentation> Moniker { get; }
    IMoniker<IDetailViewPresentation> GetTargetMoniker( IEvalContext sourceContext );
    IDetailViewPresentationDef Definition { get; }
    IDrawingSheet Parent { get; }
  }

  public interface IDetailViewPresentationDef : IDefinition, ICloneable
  {
    IDetailViewPresentation GetEvaluation( IEvalContext context );
    IDrawingSheetDef Parent { get; }
    /// <summary>
    /// The def keeps only a moniker to the detail view; the evaluation resolves it to the
    /// IDrawingView exposed through IHasDetailView.
    /// </summary>
    IMoniker<IDrawingView> DetailViewMoniker { get; }
  }

  public interface IHasDetailViewEvaluation : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IHasDetailViewEvaluation>, IHasDetailView
  {
    IMoniker<IHasDetailViewEvaluation> Moniker { get; }
    IMoniker<IHasDetailViewEvaluation> GetTargetMoniker( IEvalContext sourceContext );
  }
  
  public interface IHasDetailView
  {
    IDrawingView DetailView { get; }

    IDetailViewGraphics DetailViewGraphics { get; }
  }

  /// <summary>
  /// The rendering side of a detail-view boundary. It holds both the rendered line chains and
  /// separate chains for dragging, plus arrow heads, trim curves and whether the boundary is
  /// partial.
  /// </summary>
  public interface IHasDetailViewDisplay : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, ISelectable, IHighlightable
  {
    IPlane Plane { get; }

    ILineStyleRenderItem RenderedLineChains { get; }

    ICollection<Point3D[]> DraggingLineChains { get; }

    Point3D[] SplinePolyline { get; }
    
    IList<ArrowHeadDisplay> ArrowHeads { get; }

    CompositeCurve CompositeCurve { get; }

    ICircle CircleBoundary { get; }

    ICollection<ITrimmedCurve> TrimCurves { get; }

    Point3D? AttachmentPoint { get; }

    Point3D? TranslationPoint { get; }

    /// <summary>
    /// Takes a view region and returns a drawing view, so the host view is worked out per region
    /// rather than stored.
    /// </summary>
    IDrawingView GetAppropriateHostView(IViewRegion region);

    void HighlightAll(IEvaluation highlightedEval, GraphicsScene graphicsScene, SelectionStyle selectionStyle, bool renderBoundary, bool renderChildren, bool renderLine);

    bool IsPartialBoundary { get; }
  }

  public interface IDetailViewGraphics : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasDetailViewDisplay, IValidEvaluation, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, ISelectable, IHighlightable
  {
    /// <summary>
    /// Settable, so the graphics can be attached to its owning evaluation after it is built.
    /// </summary>
    IHasDetailViewEvaluation Parent { get; set; }
    IOccurrence CreateOccurrence(IInstance instance);
    IMoniker<IDetailViewGraphics> GetTargetMoniker(IEvalContext sourceContext);
  }

  /// <summary>
  /// A drag handle on detail-view graphics; Index names which handle it is.
  /// </summary>
  public interface IDetailViewGraphicsHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, ISelectionHitComparable, IHighlightable
  {
    IDetailViewGraphics Parent { get; set; }

    IOccurrence CreateOccurrence(IInstance instance);

    DetailViewGraphicsHandleIndex Index { get; }

    bool TryGetTrimmedCurve(out ITrimmedCurve trimCurve);
  }
  
  /// <summary>
  /// Its ImplicitEvalIndex is a note moniker, while IProjectionArrowNote at the end uses an int for
  /// the same member name.
  /// </summary>
  public interface IBendDimensionNote : OblaLio.Annotations.INote, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<OblaLio.Annotations.IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IAnnotationBase, IBounded, IHasMoniker<OblaLio.Annotations.INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation, ISelectionHitComparable
  {
    IImplicitAnnotationContainer Parent { get; }
    IMoniker<OblaLio.Annotations.INote> ImplicitEvalIndex { get; }
    OblaLio.Annotations.INote OriginalNote { get; }
  }

  public interface ICenterLine : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICenterLine>, IHasLayer, IHasVisibility, IAnnotationBase, IBounded, IValidEvaluation, ISelectable, IHighlightable
  {
    IMoniker<ICenterLine> Moniker { get; }
    IMoniker<ICenterLine> GetTargetMoniker( IEvalContext sourceContext );
    ICenterLineDef Definition { get; }
    IDrawingView DrawingView { get; }
    ILineStyleRenderItem RenderedLineChains { get; }
    IGeometric ReferenceGeometry { get; }
    IGeometric PaperSpaceReferenceGeometry { get; }
    ICenterLineGeometry Geometry { get; }
    IPlane Plane { get; }
    /// <summary>
    /// Keyed by ExtensibleEnum&lt;CenterLineOffsetType&gt;, while ICenterLineGeometry keys its
    /// tables by the plain enum, so a key moving between them has to be wrapped or unwrapped.
    /// </summary>
    IDictionary<ExtensibleEnum<CenterLineOffsetType>, double?> OffsetTable { get; }
    /// <summary>
    /// Holds the chains drawn solid, apart from RenderedLineChains.
    /// </summary>
    IList<Point3D[]> SolidLineChains { get; }
    /// <summary>
    /// Matrix from the center line's own space to sheet space; PaperSpaceReferenceGeometry is the
    /// reference geometry as seen on paper.
    /// </summary>
    Matrix TransformToSheet { get; }
  }

  public interface ICenterLineDef : IVersionedDefinition, IDefinition, ICloneable
  {
    ICenterLine GetEvaluation( IEvalContext context );
    /// <summary>
    /// The def stores monikers for the annotated view and geometry; the evaluation exposes them
    /// resolved as DrawingView and ReferenceGeometry.
    /// </summary>
    IMoniker<IDrawingView> AnnotationViewMoniker { get; }
    IMoniker<IGeometric> ReferenceGeometry { get; }
    IDictionary<ExtensibleEnum<CenterLineOffsetType>, double?> OffsetTable { get; }
  }

  /// <summary>
  /// Values are used as dictionary keys in the center-line tables, so they must stay stable.
  /// </summary>
  public enum CenterLineOffsetType
  {
    /// <summary>
    /// Implicit values: North 0, South 1, East 2, West 3, NorthFree 4, SouthFree 5.
    /// </summary>
    North, South, East, West,
    /// <summary>
    /// A member added after SouthFree would take 6 implicitly and clash with ScrewHole, so new
    /// members need explicit values past 11.
    /// </summary>
    NorthFree ,
    SouthFree,
    // The drag extension handle's offsets, each its own: a screw hole's center line, and the full-length
    // extensions to the north (and beyond it), south, west and east.
    ScrewHole = 6,
    FullLongNorth = 7,
    FullLongNorthNorth = 8,
    FullLongSouth = 9,
    FullLongWest = 10,
    FullLongEast = 11
  }

  public interface ICenterLinesTable : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICenterLinesTable>
  {
    IMoniker<ICenterLinesTable> Moniker { get; }
    IMoniker<ICenterLinesTable> GetTargetMoniker( IEvalContext sourceContext );

    /// <summary>
    /// Several center lines may sit on one geometric, hence a collection; GetFirstFaceCenterLine
    /// returns a single one and GeometricHasCenterLine only tests for presence.
    /// </summary>
    ICollection<ICenterLine> GetFaceCenterLines( IGeometric geometric );

    ICenterLine GetFirstFaceCenterLine( IGeometric geometric );

    bool GeometricHasCenterLine( IGeometric geometric );
  }

  /// <summary>
  /// Also an ICenterLinesTable, so the face lookups work directly on the occurrence as well as
  /// through Original or Master.
  /// </summary>
  public interface ICenterLinesTableOcc : ICenterLinesTable, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICenterLinesTable>, IOccurrence<ICenterLinesTable>, IOccurrence, IHasMoniker<IOccurrence>
  {
    ICenterLinesTable Original { get; }
    ICenterLinesTable Master { get; }
  }

  public interface ICenterLineExtensionHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, ISelectionHitComparable, IHighlightable
  {
    ICenterLine Parent { get; set; }

    IOccurrence CreateOccurrence(IInstance instance);

    /// <summary>
    /// The handle's point, tagged by OffsetType with the offset slot it drags.
    /// </summary>
    Point3D Location { get; }
    
    CenterLineOffsetType OffsetType { get; }
  }

  /// <summary>
  /// One center line's solved layout: a center point, a north-south and an east-west line each
  /// bounded by an interval, and per-slot parameters and points.
  /// </summary>
  public interface ICenterLineGeometry
  {
    IDictionary<CenterLineOffsetType, double> ActualParams { get; }

    IDictionary<CenterLineOffsetType, Point3D> Points { get; }
    
    /// <summary>
    /// Nullable per slot, unlike ActualParams, so a missing snap value is distinct from a zero.
    /// </summary>
    IDictionary<CenterLineOffsetType, double?> SnapParams { get; }

    Point3D CenterPoint { get; set; }

    ILine NorthSouthLine { get; set; }

    ILine EastWestLine { get; set; }

    Interval NorthSouthLineInterval { get; set; }

    Interval EastWestLineInterval { get; set; }

    /// <summary>
    /// Settable flag; with the two lines it tells a cross apart from a single line.
    /// </summary>
    bool IsCross { get; set; }

    /// <summary>
    /// Read-only, unlike the other members, so validity comes from the implementation and not from
    /// a stored value.
    /// </summary>
    bool IsValid { get; }
  }

  /// <include file='Clipboard.xdoc' path='Documentation/Type[@Name="IClipboardObjectWrapper"]/Docs/*'/>
  public interface IClipboardObjectWrapper : IDisposable, IStoredSelectionObject
  {
    /// <include file='Clipboard.xdoc' path='Documentation/Type[@Name="IClipboardObjectWrapper"]/Members/Member[@MemberName="Insert:IInteractionWindow,IPart,SelectionPoint,System.Boolean"]/Docs/*'/>
    ICollection<IEvaluation> Insert(IInteractionWindow window, IPart optionalPart, SelectionPoint attachment, bool isPreview);
    
    /// <include file='Clipboard.xdoc' path='Documentation/Type[@Name="IClipboardObjectWrapper"]/Members/Member[@MemberName="GetOverrideSectionMode:IInteractionWindow"]/Docs/*'/>
    SectionMode? GetOverrideSectionMode(IInteractionWindow window);
  }

  /// <summary>
  /// A dictionary from node to int, with dedicated methods for setting and reading a node's depth;
  /// keys follow T's equality, so equal nodes share one depth.
  /// </summary>
  public interface IDepthList<T> : IDictionary<T, int>
  {
    int SetDepth(T node, int depth);

    int GetDepth(T node);
  }
  
  public interface IPublishedCompositeCrossSection : ICompositeCrossSection, IBasePlanarCrossSection, ICrossSection, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICrossSection>, IHasName, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IDatumPlanarBase, IDatumBase, IGeometric, IHasMoniker<IGeometric>, IBounded, ITransformable, IScalable, IHasMoniker<IDatumPlanarBase>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasMoniker<IBasePlanarCrossSection>, IHasMoniker<ICompositeCrossSection>, IValidEvaluation, IHasMoniker<IPublishedCompositeCrossSection>, OblaLio.Annotations.IAnnotation, IHasMoniker<OblaLio.Annotations.IAnnotation>, IHasLayer, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IHasScaledDetailSettings, IAnnotationBase, IPublishedCompositeCrossSectionBase
  {
    IMoniker<IPublishedCompositeCrossSection> Moniker { get; }
    IMoniker<IPublishedCompositeCrossSection> GetTargetMoniker( IEvalContext sourceContext );
    IPublishedCompositeCrossSectionDef Definition { get; }
    /// <summary>
    /// Returns a note by int index; SectionTexts gives the section's texts as an array, which the
    /// def also exposes.
    /// </summary>
    IPublishedCompositeCrossSectionNote GetNote(int index);
    IText[] SectionTexts { get; }
  }

  /// <summary>
  /// Also implements IDeserializationCallback, so an implementation gets a hook once
  /// deserialization of the def completes.
  /// </summary>
  public interface IPublishedCompositeCrossSectionDef : ICompositeCrossSectionDef, IBasePlanarCrossSectionDef, ICrossSectionDef, IDefinition, ICloneable, IUsageCounted, IVersionedDefinition, IHasVisibilityDef, IHasName, IHasCompositeSectionLastEvaluatedData, IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasLockingDef, IHasLineWeightDef, IDeserializationCallback
  {
    IPublishedCompositeCrossSection GetEvaluation(IEvalContext context);
    IText[] SectionTexts { get; }
  }

  public interface IProjectionArrowNote : OblaLio.Annotations.INote, OblaLio.Annotations.IAnnotation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<OblaLio.Annotations.IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IAnnotationBase, IBounded, IHasMoniker<OblaLio.Annotations.INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation, ISelectionHitComparable, ISelectable, IHighlightable
  {
    /// <summary>
    /// The parent is the projection arrow itself; ImplicitEvalIndex is a plain int here.
    /// </summary>
    IDrawingViewProjectionArrow Parent { get; }
    int ImplicitEvalIndex { get; }
  }
}
