/*
 * Presents a beam as it appears through a transform instance by wrapping an original beam and
 * reading and writing its properties on Master. Geometry taken from Master is copied into
 * occurrence space with TransformFromMaster, and incoming points go back with TransformToMaster.
 * Curve-point lookups instead map a point by the inverse root-instance transform, query Original,
 * and wrap each result with GetOccurrence. Many explicit interface members only recast Original or
 * Master, or ask the base for a moniker typed to that interface. Body queries throw NotSupported.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  /// <summary>
  /// Original, Master, Context, Parent, RootInstance and both transforms are inherited from
  /// LayeredTransformOcc; this class only types, forwards and transforms them.
  /// </summary>
  public class BeamOcc : LayeredTransformOcc, IBeamOcc, IBeam, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IBeam>, IHasLayer, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMaterial, IClip, IHasSuppressState, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ISegment>, IHasName, IOccurrence<IBeam>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IHasLayer>, ISegmentOcc, IOccurrence<ISegment>, IBoundedGeometricOcc, IOccurrence<IBoundedGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IGeometricOcc, IOccurrence<IGeometric>
  {
    /// <summary>
    /// The explicit cast to IEvaluation fails at runtime if the given beam does not also implement
    /// IEvaluation.
    /// </summary>
    public BeamOcc(ITransformInstance instance, IBeam original) : base(instance, (IEvaluation) original)
    {
    }

    /// <summary>
    /// A null base value stays null through this cast, and a non-beam value throws.
    /// </summary>
    public IBeam Original => (IBeam) base.Original;

    public IBeam Master => (IBeam) base.Master;

    /// <summary>
    /// Moniker is this call with the occurrence's own Context as the source.
    /// </summary>
    public IMoniker<IBeam> GetTargetMoniker(IEvalContext sourceContext)
    {
      return this.GetMoniker<IBeam>(sourceContext);
    }

    public IMoniker<IBeam> Moniker => this.GetMoniker<IBeam>(this.Context);

    public IBeamDef Definition => (IBeamDef) base.Definition;

    /// <summary>
    /// The parent comes from the base, and the setter rejects any change.
    /// </summary>
    public IPart Parent
    {
      get => (IPart) base.Parent;
      set => throw Occurrence.ErrorNotSupported;
    }

    /// <summary>
    /// Passing this as the original lets occurrences nest, so an occurrence of this occurrence
    /// chains back through it; instances that are not ITransformInstance fail the cast.
    /// </summary>
    public override sealed IOccurrence CreateOccurrence(IInstance instance)
    {
      return (IOccurrence) new BeamOcc((ITransformInstance) instance, this);
    }

    public string Name
    {
      // Falls back to the parent's name only when there is no Master, and yields an empty string
      // when the parent has no name either.
      get
      {
        if (this.Master != null)
          return ((IHasName) this.Master).Name;
        return this.Parent is IHasName ? (this.Parent as IHasName).Name : "";
      }
      set
      {
        // The setter writes Master when it exists; Parent is written only when there is no
        // Master.
        if (this.Master != null)
          ((IHasName) this.Master).Name = value;
        // When there is no Master and the parent has no name, the value is silently discarded.
        if (this.Master != null || !(this.Parent is IHasName))
          return;
        (this.Parent as IHasName).Name = value;
      }
    }

    /// <summary>
    /// This and the following forwarded properties store nothing on the occurrence; reads and
    /// writes go straight to Master, and a null Master throws.
    /// </summary>
    public IDerivedTrimmedCurveGeometry PathSource
    {
      get => this.Master.PathSource;
      set => this.Master.PathSource = value;
    }

    public IPart SectionSource
    {
      get => this.Master.SectionSource;
      set => this.Master.SectionSource = value;
    }

    public SectionAnchor SectionAnchor
    {
      get => this.Master.SectionAnchor;
      set => this.Master.SectionAnchor = value;
    }

    public BeamType BeamType
    {
      get => this.Master.BeamType;
      set => this.Master.BeamType = value;
    }

    public OblaLio.Geometry.ParamUV AnchorLocation
    {
      get => this.Master.AnchorLocation;
      set => this.Master.AnchorLocation = value;
    }

    public double Orientation
    {
      get => this.Master.Orientation;
      set => this.Master.Orientation = value;
    }

    public OblaLio.Geometry.Direction? YDir
    {
      get => this.Master.YDir;
      set => this.Master.YDir = value;
    }

    /// <summary>
    /// The out value is cleared first, so it is null whenever false is returned, whether the master
    /// has no path or TrimmedCurve.Create yields null.
    /// </summary>
    public bool TryGetPath(out ITrimmedCurve path)
    {
      path = (ITrimmedCurve) null;
      if (!this.Master.TryGetPath(out ITrimmedCurve path1))
        return false;
      path = TrimmedCurve.Create(path1, this.TransformFromMaster);
      return path != null;
    }

    /// <summary>
    /// The pattern match turns a null master frame into null instead of wrapping it.
    /// </summary>
    public IFrame SectionFrame => this.Master.SectionFrame is IFrame frame ? new OblaLio.Geometry.Frame(frame, this.TransformFromMaster) : null;

    /// <summary>
    /// The out assignment only satisfies the compiler; the method always throws.
    /// </summary>
    public bool TryGetBody(out ISolidBody body)
    {
      body = (ISolidBody) null;
      throw Error.NotSupportedException((object) this);
    }

    /// <summary>
    /// These section-face members return Original's values without applying any transform.
    /// </summary>
    public OblaLio.Geometry.Point3D SectionFaceAnchor => this.Original.SectionFaceAnchor;

    public IFace SectionFace => this.Original.SectionFace;

    public IFrame SectionFaceFrame => this.Original.SectionFaceFrame;

    public bool TryGetUnitBody(out ISolidBody body, out double length, out OblaLio.Geometry.Matrix transToBeam)
    {
      throw Error.NotSupportedException((object) this);
    }

    public BeamProfileAspect BeamProfileAspect => this.Master.BeamProfileAspect;

    public IMaterial OverrideMaterial
    {
      get => ((IHasMaterial) this.Master).OverrideMaterial;
      set => ((IHasMaterial) this.Master).OverrideMaterial = value;
    }

    public IMaterial EffectiveMaterial => ((IHasMaterial) this.Master).EffectiveMaterial;

    public bool CanSuppress => ((IHasSuppressState) this.Master).CanSuppress;

    IHasLayer IOccurrence<IHasLayer>.Master => (IHasLayer) this.Master;

    IHasLayer IOccurrence<IHasLayer>.Original => (IHasLayer) this.Original;

    /// <summary>
    /// Read-only here, unlike IsPathReversed below, which can also be written through to Master.
    /// </summary>
    public bool IsReversed => ((IGeometric) this.Master).IsReversed;

    public bool IsPathReversed
    {
      get => this.Master.IsPathReversed;
      set => this.Master.IsPathReversed = value;
    }

    public bool IsRigid
    {
      get => this.Master.IsRigid;
      set => this.Master.IsRigid = value;
    }

    /// <summary>
    /// Example: if the root transform moves by (10,0,0), the point (12,0,0) is queried on Original
    /// as (2,0,0); a null result is returned as null rather than wrapped.
    /// </summary>
    public IBeamPoint GetCurvePoint(OblaLio.Geometry.Point3D point)
    {
      IBeamPoint curvePoint = this.Original.GetCurvePoint(this.RootInstance.Transform.Inverse * point);
      return curvePoint == null ? (IBeamPoint) null : this.GetOccurrence<IBeamPoint>(curvePoint);
    }

    /// <summary>
    /// Unlike the point overload, the evaluation is passed unmapped and the result is wrapped
    /// without a null check.
    /// </summary>
    public IBeamPoint GetCurvePoint(ITrimmedCurveEvaluation curveEval)
    {
      return this.GetOccurrence<IBeamPoint>(this.Original.GetCurvePoint(curveEval));
    }

    public ICollection<IBeamPoint> GetEndPoints()
    {
      // Builds a new collection by wrapping each of Original's end points as an occurrence.
      return (ICollection<IBeamPoint>) CollectionHelper.ConvertAll<IBeamPoint, IBeamPoint>(this.Original.GetEndPoints(), (Converter<IBeamPoint, IBeamPoint>) (point => this.GetOccurrence<IBeamPoint>(point)));
    }

    public bool TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve)
    {
      trimmedCurve = (ITrimmedCurve) null;
      // Follows the same clear, query and transform pattern as TryGetPath, but through the
      // ISegment view of Master.
      if (!((ISegment) this.Master).TryGetTrimmedCurve(out ITrimmedCurve masterCurve))
        return false;
      trimmedCurve = TrimmedCurve.Create(masterCurve, this.TransformFromMaster);
      return trimmedCurve != null;
    }

    /// <summary>
    /// Explicit ISegment versions mirror the IBeam lookups, returning segment points.
    /// </summary>
    ISegmentPoint ISegment.GetCurvePoint(OblaLio.Geometry.Point3D point)
    {
      ISegmentPoint curvePoint = ((ISegment) this.Original).GetCurvePoint(this.RootInstance.Transform.Inverse * point);
      return curvePoint == null ? (ISegmentPoint) null : this.GetOccurrence<ISegmentPoint>(curvePoint);
    }

    ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
    {
      return this.GetOccurrence<ISegmentPoint>(((ISegment) this.Original).GetCurvePoint(curveEval));
    }

    ICollection<ISegmentPoint> ISegment.GetEndPoints()
    {
      return (ICollection<ISegmentPoint>) CollectionHelper.ConvertAll<ISegmentPoint, ISegmentPoint>(((ISegment) this.Original).GetEndPoints(), (Converter<ISegmentPoint, ISegmentPoint>) (point => this.GetOccurrence<ISegmentPoint>(point)));
    }

    /// <summary>
    /// The explicit cast of the transformed copy throws if the copy is not a TGeometry, and a
    /// missing master geometry gives null.
    /// </summary>
    public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
    {
      TGeometry geometry = ((IGeometric) this.Master).GetGeometry<TGeometry>();
      return geometry != null ? (TGeometry) geometry.CreateTransformedCopy(this.TransformFromMaster) : default (TGeometry);
    }

    public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
    {
      // A transform does not change the geometry's type, so Master is asked directly.
      return ((IGeometric) this.Master).IsGeometry<TGeometry>();
    }

    public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix trans)
    {
      // Matrices compose right to left: a master point is first taken into occurrence space, then
      // through trans, so identity trans gives the box in occurrence space.
      return ((IBounded) this.Master).GetBoundingBox(trans * this.TransformFromMaster);
    }

    ISegment IOccurrence<ISegment>.Original => (ISegment) this.Original;

    ISegment IOccurrence<ISegment>.Master => (ISegment) this.Master;

    IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
    {
      // Each interface's moniker member asks the base for a moniker typed to that interface.
      return this.GetMoniker<ISegment>(sourceContext);
    }

    IMoniker<ISegment> ISegment.Moniker => this.GetMoniker<ISegment>(this.Context);

    IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
    {
      return this.GetMoniker<ISegment>(sourceContext);
    }

    IMoniker<ISegment> IHasMoniker<ISegment>.Moniker => this.GetMoniker<ISegment>(this.Context);

    ISegment ISegmentOcc.Original => (ISegment) this.Original;

    ISegment ISegmentOcc.Master => (ISegment) this.Master;

    IGeometric IOccurrence<IGeometric>.Original => (IGeometric) this.Original;

    IGeometric IOccurrence<IGeometric>.Master => (IGeometric) this.Master;

    IBoundedGeometric IBoundedGeometricOcc.Original => (IBoundedGeometric) this.Original;

    IBoundedGeometric IBoundedGeometricOcc.Master => (IBoundedGeometric) this.Master;

    IGeometric IGeometricOcc.Original => (IGeometric) this.Original;

    IGeometric IGeometricOcc.Master => (IGeometric) this.Master;

    IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(
      IEvalContext sourceContext)
    {
      return this.GetMoniker<IBoundedGeometric>(sourceContext);
    }

    IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker => this.GetMoniker<IBoundedGeometric>(this.Context);

    IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(
      IEvalContext sourceContext)
    {
      return this.GetMoniker<IBoundedGeometric>(sourceContext);
    }

    IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker => this.GetMoniker<IBoundedGeometric>(this.Context);

    /// <summary>
    /// Only the transformed path counts as bounded geometry; the cast throws if the path does not
    /// implement the richer bounded interface.
    /// </summary>
    public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
    {
      boundedGeometry = (IBoundedSpatialWithExtremePointsAndSpan) null;
      if (this.TryGetPath(out ITrimmedCurve path))
        boundedGeometry = (IBoundedSpatialWithExtremePointsAndSpan) path;
      return boundedGeometry != null;
    }

    public bool TryGetExtremePoint(
      OblaLio.Geometry.Direction dir1,
      OblaLio.Geometry.Direction dir2,
      OblaLio.Geometry.Direction dir3,
      out OblaLio.Geometry.Point3D extremePoint)
    {
      // Passes the occurrence itself, not Master, so the helper sees occurrence-space geometry.
      return BoundedGeometricHelper.TryGetExtremePoint((IBoundedGeometric) this, dir1, dir2, dir3, out extremePoint);
    }

    public bool TryGetExtremePoint(
      OblaLio.Geometry.Direction dir1,
      OblaLio.Geometry.Direction dir2,
      OblaLio.Geometry.Direction dir3,
      ModelerBehavior modelerBehavior,
      out OblaLio.Geometry.Point3D extremePoint)
    {
      return BoundedGeometricHelper.TryGetExtremePoint((IBoundedGeometric) this, dir1, dir2, dir3, modelerBehavior, out extremePoint);
    }

    public OblaLio.Geometry.Point3D ProjectPoint(OblaLio.Geometry.Point3D point)
    {
      // Example: with a master-to-occurrence move of (0,5,0), point (1,5,0) is projected as
      // (1,0,0) on Master and the result is shifted back by (0,5,0).
      return this.TransformFromMaster * ((ISpatial) this.Master).ProjectPoint(this.TransformToMaster * point);
    }

    public bool ContainsPoint(OblaLio.Geometry.Point3D point)
    {
      // Only the input needs mapping, because the boolean answer does not depend on the space it
      // came from.
      return ((ISpatial) this.Master).ContainsPoint(this.TransformToMaster * point);
    }

    IBoundedGeometric IOccurrence<IBoundedGeometric>.Original => (IBoundedGeometric) this.Original;

    IBoundedGeometric IOccurrence<IBoundedGeometric>.Master => (IBoundedGeometric) this.Master;

    public bool TryGetGeometry(out IGeometry geometry)
    {
      // When the transformed copy is null, false is returned with geometry left null.
      if (!((IGeometric) this.Master).TryGetGeometry(out geometry))
        return false;
      geometry = geometry.CreateTransformedCopy(this.TransformFromMaster);
      return geometry != null;
    }

    /// <summary>
    /// Like the segment and bounded-geometric monikers, these come from the context passed in or
    /// from the occurrence's own Context.
    /// </summary>
    IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
    {
      return this.GetMoniker<IGeometric>(sourceContext);
    }

    IMoniker<IGeometric> IGeometric.Moniker => this.GetMoniker<IGeometric>(this.Context);

    IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
    {
      return this.GetMoniker<IGeometric>(sourceContext);
    }

    IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => this.GetMoniker<IGeometric>(this.Context);
  }
}
