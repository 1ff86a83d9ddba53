  /*
   * Represents a derived point tied to a point on a design edge by storing only a moniker to that
   * edge point, so its position is looked up again from an evaluation context on each query.
   * TryCreate is the entry point: it first hands segment points to PointOnSegment, and it builds a
   * PointOnEdge only when that yields nothing and the input is an edge point. Each geometric query
   * resolves the moniker, reads the edge point's Point or Tangent, and wraps the result as a point
   * curve, trimmed curve or projection. Copy, survivor and remap methods differ from the source
   * instance only in the moniker they hold.
   */
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using OblaLio.Geometry;
  using OblaLio.Xml.Serialization;
  
  namespace OblaLio
  {
      [Serializable]
      public class PointOnEdge : DerivedGeometryBase, IDerivedPointOnSegmentGeometry
      {
          /// <summary>
          /// The only data of this class. It stays null only when built through the parameterless
          /// constructor or a copy constructor given a null source, which is why several queries
          /// test it first.
          /// </summary>
          private readonly IMoniker<IEdgePoint> edgePointMoniker;
  
          /// <summary>
          /// Returns a member-wise shallow copy that shares the same moniker reference; no field
          /// changes, so the copy evaluates to the same point.
          /// </summary>
          public new IDerivedGeometry GetReversedCopy()
          {
              return (IDerivedGeometry)this.MemberwiseClone();
          }
  
          IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
          {
              return this.GetReversedCopy();
          }
  
          /// <summary>
          /// Also a plain shallow copy: context and freezePredicate are not consulted, so the copy
          /// still resolves its edge point from whatever context it is later given.
          /// </summary>
          public new IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
          {
              return (IDerivedGeometry)this.MemberwiseClone();
          }
  
          IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
          {
              return this.GetFrozenCopy(context, freezePredicate);
          }
  
          /// <summary>
          /// Segment points go to PointOnSegment.TryCreateForSegmentNode first, which succeeds only
          /// for end point or mid point evaluations; any other case falls through to the edge-point
          /// test. Returns null for null input and for input that is not an ISegmentPoint, because
          /// segPoint is then null and the cast below also yields null. It also returns null for
          /// segment points that are not edge points.
          /// </summary>
          public static IDerivedPointOnSegmentGeometry TryCreate(IEvaluation eval)
          {
              if (eval == null)
              {
                  return null;
              }
  
              ISegmentPoint segPoint = eval as ISegmentPoint;
              if (segPoint != null)
              {
                  IDerivedPointOnSegmentGeometry geom = PointOnSegment.TryCreateForSegmentNode(segPoint);
                  if (geom != null)
                  {
                      return geom;
                  }
              }
  
              IEdgePoint edgePoint = segPoint as IEdgePoint;
              if (edgePoint == null)
              {
                  return null;
              }
  
              return new PointOnEdge(edgePoint);
          }
  
          /// <summary>
          /// Keeps only the moniker, not the edge point object, so later lookups follow the
          /// document rather than a captured instance; edgePoint must be non-null.
          /// </summary>
          protected PointOnEdge(IEdgePoint edgePoint)
          {
              this.edgePointMoniker = edgePoint.Moniker;
          }
  
          /// <summary>
          /// Copy constructor; a null other leaves the moniker null after the base copy.
          /// </summary>
          protected PointOnEdge(PointOnEdge other)
              : base(other)
          {
              if (other != null)
              {
                  this.edgePointMoniker = other.edgePointMoniker;
              }
          }
  
          /// <summary>
          /// Used by survivor and remap copies: it starts from other's state and swaps in the given
          /// moniker, keeping other's moniker when the argument is null.
          /// </summary>
          protected PointOnEdge(PointOnEdge other, IMoniker<IEdgePoint> edgePointMoniker)
              : this(other)
          {
              if (edgePointMoniker != null)
              {
                  this.edgePointMoniker = edgePointMoniker;
              }
          }
  
          protected PointOnEdge()
              : base()
          {
          }
  
          /// <summary>
          /// Resolves the moniker against context; a missing edge point gives null rather than an
          /// exception, and forcePaperSpace is not used.
          /// </summary>
          public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
          {
              IEdgePoint edgepoint = this.edgePointMoniker.Resolve(context);
              if (edgepoint == null)
              {
                  return null;
              }
  
              return new PointGeometryCurve(edgepoint.Point);
          }
  
          public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
          {
              // There's no good way to record location changes on edges.
              return this;
          }
  
          IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
          {
              return this.GetDerivedGeometry(context, forcePaperSpace);
          }
  
          /// <summary>
          /// Instances are equal only when both are PointOnEdge and their monikers compare equal
          /// through this instance's moniker.
          /// </summary>
          protected override bool EqualData(IDerivedGeometry other)
          {
              PointOnEdge otherEdge = other as PointOnEdge;
              if (otherEdge == null)
              {
                  return false;
              }
  
              return this.edgePointMoniker.Equals(otherEdge.edgePointMoniker);
          }
  
          object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
          {
              return GetDerivedGeometry(context, forcePaperSpace);
          }
  
          /// <summary>
          /// The single determinant is whatever the moniker resolves to in context, and
          /// DerivedGeometryHelper builds the collection.
          /// </summary>
          public ICollection<IEvaluation> Determinants(IEvalContext context)
          {
              return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.edgePointMoniker);
          }
  
          /// <summary>
          /// True only when eval is an edge point that this moniker resolves to; any other
          /// evaluation type, or a null moniker, gives false.
          /// </summary>
          public bool IsDependentOn(IEvaluation eval)
          {
              if (this.edgePointMoniker == null)
              {
                  return false;
              }
  
              IEdgePoint edgePoint = eval as IEdgePoint;
              if (edgePoint == null)
              {
                  return false;
              }
  
              return this.edgePointMoniker.ResolvesTo(edgePoint);
          }
  
          public bool IsValid(IDocument doc)
          {
              if (this.edgePointMoniker == null)
              {
                  return false;
              }
  
              return this.edgePointMoniker.IsResolvable(doc, null);
          }
  
          /// <summary>
          /// Returns true with an empty collection when the moniker still resolves directly in doc.
          /// Otherwise it returns false and lists one new PointOnEdge per survivor the document
          /// reports for the moniker, each keeping this instance's base state but holding the
          /// survivor's moniker; that list may be empty.
          /// </summary>
          public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
          {
              if (edgePointMoniker == null)
              {
                  return TryGetHelper.FailedCollection(out survivors);
              }
  
              if (edgePointMoniker.IsDirectlyResolvable(doc, null))
              {
                  survivors = OblaLio.Collections.EmptyCollection<IDerivedPointGeometry>.Default;
                  return true;
              }
              else
              {
                  survivors = doc.GetSurvivors(edgePointMoniker).Select(survivor => new PointOnEdge(this, survivor.ConvertToTypedMoniker<IEdgePoint>())).ToArray();
                  return false;
              }
          }
  
          /// <summary>
          /// Same logic as the point overload, with survivors typed for the trimmed-curve
          /// interface.
          /// </summary>
          public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
          {
              if (edgePointMoniker == null)
              {
                  return TryGetHelper.FailedCollection(out survivors);
              }
  
              if (edgePointMoniker.IsDirectlyResolvable(doc, null))
              {
                  survivors = OblaLio.Collections.EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                  return true;
              }
              else
              {
                  survivors = doc.GetSurvivors(edgePointMoniker).Select(survivor => new PointOnEdge(this, survivor.ConvertToTypedMoniker<IEdgePoint>())).ToArray();
                  return false;
              }
          }
  
          /// <summary>
          /// Shared by the point, projection, height and extreme-point queries; fails through
          /// TryGetHelper.Failed when the moniker is null or does not resolve.
          /// </summary>
          private bool TryGetPoint(IEvalContext context, out Point3D point)
          {
              if (this.edgePointMoniker == null)
              {
                  return TryGetHelper.Failed(out point);
              }
  
              IEdgePoint edgePoint = edgePointMoniker.Resolve(context);
              if (edgePoint == null)
              {
                  return TryGetHelper.Failed(out point);
              }
  
              point = edgePoint.Point;
              return true;
          }
  
          private PointGeometryCurve GetPointGeometryCurve(IEvalContext context)
          {
              Point3D point;
              
              if (this.TryGetPoint(context, out point))
              {
                  return new PointGeometryCurve(point);
              }
              return null;
          }
  
          /// <summary>
          /// Wraps the resolved point as a degenerate trimmed curve; GetPointGeometryCurve yields
          /// null when the point cannot be resolved.
          /// </summary>
          ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
          {
              return TrimmedCurve.Create(GetPointGeometryCurve(context));
          }
  
          public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
          {
              return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
          }
  
          /// <summary>
          /// Passes a builder to the base overload that projects the resolved point onto plane and
          /// wraps it as a trimmed point curve, returning null when the point is missing;
          /// implicitSplineProjections is not forwarded.
          /// </summary>
          public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
          {
              return GetProjectedGeometry(context, plane, forcePaperSpace, () =>
              {
                  PointGeometryCurve curve = this.GetPointGeometryCurve(context);
                  if (curve == null)
                  {
                      return null;
                  }
                  return TrimmedCurve.Create(new PointGeometryCurve(plane.ProjectPoint(curve.Origin).Point));
              });
          }
  
          /// <summary>
          /// On failure it returns false with an empty interval and a zero height, so both out
          /// values are assigned on every path.
          /// </summary>
          public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
          {
              Point3D point;
              if (!this.TryGetPoint(context, out point))
              {
                  heightRange = Interval.Empty;
                  defaultHeight = 0;
                  return false;
              }
              return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point, plane, out heightRange, out defaultHeight);
          }
  
          public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
          {
              IDerivedGeometry remappedCopy;
              bool success = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out remappedCopy);
              copy = remappedCopy;
              return success;
          }
  
          /// <summary>
          /// Resolves the edge point in the old context, maps it with remapDelegate, and binds the
          /// copy to the mapped edge point's moniker in the new context. Fails with a null copy
          /// when the moniker is null, when it does not resolve, or when the mapped evaluation is
          /// not an IEdgePoint.
          /// </summary>
          public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
          {
              copy = null;
              if (this.edgePointMoniker == null)
              {
                  return false;
              }
              IEvaluation evaluation = this.edgePointMoniker.Resolve(myOldContext);
              if (evaluation == null)
              {
                  return false;
              }
              IEdgePoint newEdgePoint = remapDelegate(evaluation) as IEdgePoint;
              if (newEdgePoint == null)
              {
                  return false;
              }
              copy = new PointOnEdge(this, newEdgePoint.GetTargetMoniker(myNewContext));
              return true;
          }
  
          public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
          {
              IDerivedGeometry remappedCopy;
              bool success = this.TryCreateRemappedCopy(remapDelegate, out remappedCopy);
              copy = remappedCopy;
              return success;
          }
  
          /// <summary>
          /// Maps the moniker itself; a result that is null or not an IMoniker&lt;IEdgePoint&gt;
          /// gives false and a null copy.
          /// </summary>
          public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
          {
              copy = null;
              IMoniker<IEdgePoint> remappedMoniker = remapDelegate(this.edgePointMoniker) as IMoniker<IEdgePoint>;
              if (remappedMoniker == null)
              {
                  return false;
              }
              copy = new PointOnEdge(this, remappedMoniker);
              return true;
          }
  
          /// <summary>
          /// A single point is its own extreme in every direction, so the three directions and
          /// forcePaperSpace are ignored and the resolved point is returned.
          /// </summary>
          public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace,
              OblaLio.Geometry.Direction dir1,
              OblaLio.Geometry.Direction dir2,
              OblaLio.Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint)
          {
              return this.TryGetPoint(context, out extremePoint);
          }
  
          /// <summary>
          /// Uses the edge point's own tangent; a zero tangent is still written to the out value
          /// but counts as failure.
          /// </summary>
          public bool TryGetTangent(IEvalContext context, bool forcePaperSpace, out Direction tangent)
          {
              IEdgePoint edgePoint = edgePointMoniker.Resolve(context);
              if (edgePoint == null)
              {
                  tangent = Direction.Zero;
                  return false;
              }
              tangent = edgePoint.Tangent;
              return !tangent.IsZero;
          }
  
          /// <summary>
          /// Projects the tangent into plane by removing its component along plane.DirZ. When the
          /// tangent is parallel to that normal, nothing is left, so the parent edge's whole
          /// trimmed curve is projected instead. That projection must come out as a line, and its
          /// direction is used, negated when the edge is reversed. A null plane or any missing step
          /// along that path returns false with a zero direction.
          /// </summary>
          public bool TryGetProjectedTangent(IEvalContext context, bool forcePaperSpace, IPlane plane, out Direction projectedTangent)
          {
              projectedTangent = Direction.Zero;
              if (plane == null)
              {
                  return false;
              }
              Direction tangent = Direction.Zero;
              if (TryGetTangent(context, forcePaperSpace, out tangent) && !tangent.IsZero)
              {
                  // A tangent (1,0,1) against DirZ (0,0,1) keeps only its in-plane x part, while
                  // (0,0,1) leaves zero and takes the edge-curve fallback below.
                  Direction projTangent = tangent.RemoveComponent(plane.DirZ);
                  if (projTangent.IsZero)
                  {
                      IEdgePoint edgePoint = edgePointMoniker.Resolve(context);
                      if (edgePoint == null)
                      {
                          return false;
                      }
                      IDesignEdge edge = edgePoint.Parent;
                      if (edge == null)
                      {
                          return false;
                      }
                      ITrimmedCurve trimCurve = edge.TrimmedCurve;
                      if (trimCurve == null)
                      {
                          return false;
                      }
                      ITrimmedCurve projectedTrimCurve = DerivedGeometryHelper.ProjectTrimmedCurve(trimCurve, plane, forcePaperSpace);
                      if (projectedTrimCurve == null)
                      {
                          return false;
                      }
                      ILine projLine = projectedTrimCurve.GetCurve<ILine>();
                      if (projLine == null)
                      {
                          return false;
                      }
                      projectedTangent = projLine.Direction;
                      if (edge.IsReversed)
                      {
                          projectedTangent = -projectedTangent;
                      }
                      return !projectedTangent.IsZero;
                  }
                  else
                  {
                      projectedTangent = projTangent;
                      return !projectedTangent.IsZero;
                  }
              }
              return false;
          }
      }
  }
