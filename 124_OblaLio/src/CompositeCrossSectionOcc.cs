#pragma warning disable CS0169 // The field is never used

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V20;
using OblaLio.Geometry;
using Plane = OblaLio.Geometry.Plane;

namespace OblaLio
{
  /// <summary>
  /// An occurrence of a plane across which a cut is made to produce a cross-
  /// section.
  /// </summary>
  public class CompositeCrossSectionOcc : TransformOcc, ICompositeCrossSectionOcc
  {
    /// <summary>
    /// true if the section is frozen. Frozen sections will remain fixed during all updates.
    /// </summary>
    public bool IsFrozen { get { return Master.IsFrozen; } }

    /// <summary>
    /// Get the point pairs for the last evaluated valid section segment.
    /// </summary>
    public OblaLio.Collections.Pair<Point3D, Point3D>?[] LastEvaluatedValidSegmentPoints
    {
      // Reads and writes both go to Master. A value set through one occurrence is therefore seen
      // by every occurrence that reads the same master.
      get { return Master.LastEvaluatedValidSegmentPoints; }
      set { Master.LastEvaluatedValidSegmentPoints = value; }
    }

    /// <summary>
    /// Get the parameters for the last evaluated valid section segment.
    /// </summary>
    public double?[] LastEvaluatedValidIntersections
    {
      // Like the segment points, this array is stored on Master and not on the occurrence.
      get { return Master.LastEvaluatedValidIntersections; }
      set { Master.LastEvaluatedValidIntersections = value; }
    }

    /// <summary>
    /// Indicates true if this section produced valid results during its last evaluation.
    /// </summary>
    public bool IsValid { get { return ((IValidEvaluation)Master).IsValid; } }
    
    /// <summary>
    /// Indicates true if this section is aligned to its principle geometry.
    /// </summary>
    public bool IsAligned
    {
      get { return Master.IsAligned; }
    }

    /// <summary>
    /// Indicates true if this section contains slanted segments.
    /// </summary>
    public bool HasSlantedSections
    {
      get { return Master.HasSlantedSections; }
    }
    
    /// <summary>
    /// Gets the param line.
    /// </summary>
    /// <value>The param line.</value>
    public OblaLio.Geometry.ILine ParamLine { get
      {
        // Always read from the master.
        return Master.ParamLine;
      }
    }
    
    /// <summary>
    /// The IDerivedPlanarGeometry source for the principal face or body plane for this composite cross section.
    /// </summary>
    public IDerivedPlanarGeometry PrincipalPlanarGeometry { get { return Master.PrincipalPlanarGeometry; } set { Master.PrincipalPlanarGeometry = value; } }
    
    /// <summary>
    /// Dictionary of combined alignment transforms keyed by transform index.
    /// </summary>
    public IDictionary<int, Matrix> CombinedAlignmentTransforms { get { return Master.CombinedAlignmentTransforms; } }
    
    /// <summary>
    /// Dictionary of orientation alignment transforms keyed by transform index.
    /// </summary>
    public IDictionary<int, Matrix> OrientationAlignmentTransforms { get { return Master.OrientationAlignmentTransforms; } }
    
    /// <summary>
    /// Dictionary of section chunks keyed by index.
    /// </summary>
    public IDictionary<int, OblaLio.Collections.Pair<int, int>> SectionChunksDictionary { get { return Master.SectionChunksDictionary; } }
    
    /// <summary>
    /// The segments for the section
    /// </summary>
    public ISectionSegment[] Segments { get { return Master.Segments; } set { Master.Segments = value; } }

    /// <summary>
    /// These explicit members cast Original and Master to the requested interface. A direct cast
    /// throws InvalidCastException if the object does not implement that interface.
    /// </summary>
    IBasePlanarCrossSection IOccurrence<IBasePlanarCrossSection>.Original { get { return (IBasePlanarCrossSection)Original; } }
    IBasePlanarCrossSection IOccurrence<IBasePlanarCrossSection>.Master { get { return (IBasePlanarCrossSection)Master; } }
    IBasePlanarCrossSection IBasePlanarCrossSectionOcc.Original { get { return (IBasePlanarCrossSection)Original; } }
    IBasePlanarCrossSection IBasePlanarCrossSectionOcc.Master { get { return (IBasePlanarCrossSection)Master; } }
    /// <summary>
    /// GetTargetMoniker resolves against the caller's sourceContext. Moniker always uses this
    /// occurrence's own Context.
    /// </summary>
    IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IBasePlanarCrossSection>(sourceContext); }
    IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IBasePlanarCrossSection>(sourceContext); }
    IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.Moniker { get { return this.GetMoniker<IBasePlanarCrossSection>(Context); } }
    IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.Moniker { get { return this.GetMoniker<IBasePlanarCrossSection>(Context); } }
    /// <summary>
    /// The definition is cast to IBasePlanarCrossSectionDef, and the cast throws if the definition
    /// does not implement it.
    /// </summary>
    IBasePlanarCrossSectionDef IBasePlanarCrossSection.Definition { get { return (IBasePlanarCrossSectionDef)Definition; } }
    IDatumPlanarBase IOccurrence<IDatumPlanarBase>.Original { get { return (IDatumPlanarBase)Original; } }
    IDatumPlanarBase IOccurrence<IDatumPlanarBase>.Master { get { return (IDatumPlanarBase)Master; } }
    IDatumBase IOccurrence<IDatumBase>.Original { get { return (IDatumBase)Original; } }
    IDatumBase IOccurrence<IDatumBase>.Master { get { return (IDatumBase)Master; } }

    /// <summary>
    /// Gets the composite segments of the section within the specified box.
    /// </summary>
    /// <param name="box">The box.</param>
    /// <param name="sectionPlane">The section plane.</param>
    public CompositeSegment[] GetCompositeSegments(Box box, IPlane sectionPlane)
    {
      // Passed straight to the master, so the box and section plane are used as given.
      return Master.GetCompositeSegments( box, sectionPlane);
    }

    /// <summary>
    /// Gets the closed loop curves.
    /// </summary>
    /// <param name="box">The box.</param>
    /// <param name="sectionPlane">The section plane.</param>
    /// <param name="loopCurves">The loop curves.</param>
    /// <returns></returns>
    public bool GetClosedLoopCurves(bool generateExclusionClipping, int? position, Box box, IPlane sectionPlane, out ITrimmedCurve[] loopCurves, out ITrimmedCurve[] exclusionLoopCurves, out bool fullClip)
    {
      // The master assigns all three out values and the return value. This method adds no clipping
      // of its own.
      return Master.GetClosedLoopCurves(generateExclusionClipping, position,  box, sectionPlane, out loopCurves, out exclusionLoopCurves, out fullClip);
    }
    
    /// <summary>
    /// The plane for the 2D profile.
    /// </summary>
    public IPlane ProfilePlane
    {
      get
      {
        // Always read from the master.
        return Master.ProfilePlane;
      }
    }

    /// <summary>
    /// The <see cref="IDatum.Name">Name</see> of the item. This is the name which is shown in the Structure view.
    /// </summary>
    public string Name
    {
      // Renaming the occurrence renames the master, and with it every occurrence that reads the
      // name through the same master.
      get { return((IHasName)Master).Name; }
      set { ((IHasName)Master).Name = value; }
    }
    
    /// <summary>
    /// The CompositeCrossSectionOcc constructor initializes instance and original information for
    /// the occurrence.
    /// </summary>
    /// <param name="instance">The <see cref="OccInstance">OccInstance</see> object that
    /// represents this instance of the occurrence.</param>
    /// <param name="original">The <see cref="CompositeCrossSection">CompositeCrossSection</see> object that
    /// represents the original. This information can be obtained later by calling the <see cref="Occurrence.Original">Original</see> Property. </param>
    public CompositeCrossSectionOcc(ITransformInstance instance, ICompositeCrossSection original) : base(instance, original)
    {
    }

    ICrossSection IOccurrence<ICrossSection>.Original { get { return (ICrossSection)Original; } }
    ICrossSection IOccurrence<ICrossSection>.Master { get { return (ICrossSection)Master; } }
    ICrossSection ICrossSectionOcc.Original { get { return (ICrossSection)Original; } }
    ICrossSection ICrossSectionOcc.Master { get { return (ICrossSection)Master; } }
    
    /// <summary>
    /// The <see cref="CompositeCrossSection">CompositeCrossSection</see> object from which this type is derived.
    /// </summary>
    public new ICompositeCrossSection Original { get { return (ICompositeCrossSection)base.Original; } }

    /// <summary>
    /// A <see cref="Master{T}">Master</see> object given the object defined by the type.
    /// </summary>
    public new ICompositeCrossSection Master { get { return (ICompositeCrossSection)base.Master; } }

    /// <summary>
    /// Same pattern for ICrossSection: the target moniker takes the caller's context, and Moniker
    /// uses this occurrence's Context.
    /// </summary>
    IMoniker<ICrossSection> ICrossSection.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<ICrossSection>(sourceContext); }
    IMoniker<ICrossSection> IHasMoniker<ICrossSection>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<ICrossSection>(sourceContext); }
    IMoniker<ICrossSection> ICrossSection.Moniker { get { return this.GetMoniker<ICrossSection>(Context); } }
    IMoniker<ICrossSection> IHasMoniker<ICrossSection>.Moniker { get { return this.GetMoniker<ICrossSection>(Context); } }

    /// <summary>
    /// The <see cref="IMoniker{T}">IMoniker</see> representing the target of the occurrence relationship.
    /// </summary>
    /// <param name="sourceContext"></param>
    /// <returns></returns>
    public IMoniker<ICompositeCrossSection> GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<ICompositeCrossSection>(sourceContext); }

    /// <summary>
    /// The <see cref="IMoniker{T}">IMoniker</see> representing this occurrence in the context in which it appears.
    /// </summary>
    public IMoniker<ICompositeCrossSection> Moniker { get { return this.GetMoniker<ICompositeCrossSection>(Context); } }

    /// <summary>
    /// The definition is cast to ICrossSectionDef, and the cast throws if the definition does not
    /// implement it.
    /// </summary>
    ICrossSectionDef ICrossSection.Definition { get { return (ICrossSectionDef)Definition; } }

    /// <summary>
    /// The <see cref="CrossSectionDef">CrossSection Definition</see> object from which this object is derived.
    /// </summary>
    public new ICompositeCrossSectionDef Definition { get { return (ICompositeCrossSectionDef)base.Definition; } }
    
    /// <summary>
    /// Creates and returns an occurrence of the definition of this occurrence that will be added to the given instance.
    /// </summary>
    /// <param name="instance"></param>
    /// <returns></returns>
    public override IOccurrence CreateOccurrence(IInstance instance)
    {
      // This occurrence, not its master, becomes the original of the new occurrence. The instance
      // must be an ITransformInstance, or the cast throws InvalidCastException.
      return new CompositeCrossSectionOcc((ITransformInstance)instance, this);
    }
    
    /// <summary>
    /// Returns the underlying plane of this section across which the cut was made to produce this section.
    /// </summary>
    public IPlane SectionPlane { get { return ((IBasePlanarCrossSection)Master).SectionPlane; } }
    
    /// <summary>
    /// Indicates if the item is a reference or datum type
    /// </summary>
    public DatumType Type { 
      get { return DatumType.Reference; }
      // Assignments are ignored. Type always reads Reference.
      set { }
    }
    
    /// <summary>
    /// Indicates whether curves are covered; always false for this item.
    /// </summary>
    public bool CoverCurves { 
      get { return false; }
      // Assignments are ignored. CoverCurves always reads false.
      set { }
    }
    
    /// <summary>
    /// Each interface gets a moniker typed to that interface, so lookups through IGeometric resolve
    /// as IGeometric.
    /// </summary>
    IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker { get { return this.GetMoniker<IGeometric>(Context); } }
    IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IGeometric>(sourceContext); }
    IMoniker<IGeometric> IGeometric.Moniker { get { return this.GetMoniker<IGeometric>(Context); } }
    IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IGeometric>(sourceContext); }
    
    /// <summary>
    /// Gets a value indicating whether the geometry has been reversed from its original alignment.
    /// </summary>
    /// <value><c>true</c> if this instance is reversed; otherwise, <c>false</c>.</value>
    public bool IsReversed
    {
      // Always false. This occurrence never reports its plane as flipped relative to the master.
      get { return false; }
    }
    
    /// <summary>
    /// Tries to get the geometry that defines this reference.
    /// </summary>
    /// <param name="geometry">The geometry.</param>
    /// <returns>True if there is geometry that defines this reference.</returns>
    public bool TryGetGeometry(out IGeometry geometry) { geometry = Plane; return geometry != null; }
    
    /// <summary>
    /// Retrieves the geometry that defines the reference, if it inherits from the specified type.
    /// </summary>
    public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry { return Plane as TGeometry; }
    
    /// <summary>
    /// Indicates whether the geometry that defines the reference inherits from the specified type.
    /// </summary>
    public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry { return Plane is TGeometry; }
    
    /// <summary>
    /// Gets a <see cref="Box">Box</see> defining the object in the specified transform.
    /// </summary>
    /// <param name="transf"></param>
    /// <returns>
    /// The bounding box.
    /// </returns>
    public Box GetBoundingBox(Matrix transf)
    {
      // Always empty, whatever transform is passed, so this section adds nothing to any bounds
      // computed from it.
      return Box.Empty;
    }
    
    /// <summary>
    /// Transforms a geometry object by any Matrix transform.
    /// </summary>
    /// <param name="transform"></param>
    public void Transform(Matrix transform)
    {
    }
    
    /// <summary>
    /// Scales the object using the specified non-uniform scale factors.
    /// </summary>
    /// <param name="scale">The scale.</param>
    public void Scale(NonUniformScale scale)
    {
    }
    
    /// <summary>
    /// The datum and planar-evaluation monikers follow the same split between the caller's context
    /// and this occurrence's Context.
    /// </summary>
    IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker { get { return this.GetMoniker<IDatumPlanarBase>(Context); } }
    IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IDatumPlanarBase>(sourceContext); }
    IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker { get { return this.GetMoniker<IPlanarEvaluation>(Context); } }
    IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IPlanarEvaluation>(sourceContext); }
    
    /// <summary>
    /// The "Plane" that defines the evaluation.
    /// </summary>
    public IPlane Plane
    {
      get
      {
        // Plane, TryGetGeometry, GetGeometry, IsGeometry and Frame all read the plane through
        // SectionPlane, so they always agree with the master's section plane.
        return SectionPlane;
      }
    }
    
    /// <summary>
    /// Indicates whether the plane is immutable or evaluated. Immutable planes like those on <see cref="Plane">Plane.PlaneXY</see>
    /// cannot be moved or distorted.
    /// </summary>
    public bool IsPlaneImmutable
    {
      // Always true, so callers treat this plane as fixed. This matches Transform and Scale, which
      // ignore their arguments, so the section can only change through its master.
      get { return true; }
    }
    
    /// <summary>
    /// Both the IHasMoniker and IPlanarEvaluation paths build the same moniker type from the same
    /// context.
    /// </summary>
    IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker { get { return this.GetMoniker<IPlanarEvaluation>(Context); } }
    IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IPlanarEvaluation>(sourceContext); }
    /// <summary>
    /// The framed-evaluation monikers are built the same way.
    /// </summary>
    IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker { get { return this.GetMoniker<IFramedEvaluation>(Context); } }
    IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IFramedEvaluation>(sourceContext); }
    
    /// <summary>
    /// Gets the frame.
    /// </summary>
    /// <value>The frame.</value>
    public IFrame Frame
    {
      get
      {
        IPlane plane = Plane;
        // A null plane gives a null frame rather than an exception. Otherwise a new Frame is built
        // on every read from the plane's origin and its X and Y directions, so callers get a
        // separate frame object each time.
        return (plane == (IPlane) null) ? (IFrame) null : (IFrame) new Frame(plane.Origin, plane.DirX, plane.DirY);
      }
    }
    
    IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker { get { return this.GetMoniker<IFramedEvaluation>(Context); } }
    IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IFramedEvaluation>(sourceContext); }
  }
}
