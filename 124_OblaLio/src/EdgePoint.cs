/*
 * Models a point on a design edge that is defined by a trimmed-curve evaluation (end, mid, origin
 * or cardinal point) and exposes it as a geometric, bounded, moniker-bearing evaluation. The
 * nested EdgePointCache struct creates these points and hands back an existing one when an equal
 * position is asked for again on the same edge. Almost every geometric member reads through the
 * Evaluation property, which re-binds the stored evaluation to the edge's current modeler edge and
 * direction before use. Monikers are built from the parent edge's target moniker, the evaluation
 * data and the stored reversal flag. A static helper picks the extreme point among many objects.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using IBoundedSpatial=OblaLio.Geometry.IBoundedSpatial;
using ISpatial=OblaLio.Geometry.ISpatial;
using OblaLio.Collections;

namespace OblaLio
{
    public class EdgePoint : ImplicitEvaluation<IEdgePoint>, IEdgePoint, IClip
    {
        #region class EdgePointCache
        /// <summary>
        /// Fixed-size store of up to eight EdgePoints for one design edge; slots fill from index 0
        /// upward and a filled slot is never overwritten or cleared here, so the first null slot
        /// marks the end of the used part.
        /// </summary>
        public struct EdgePointCache
        {
            #region Storage
            private EdgePoint[] edgePoints;

            #endregion

            #region Public methods

            /// <summary>
            /// Scans used slots for a point whose evaluation is valid for the current modeler edge
            /// and sits at the same position as curveEval, returning it if found. Otherwise the
            /// point goes in the first free slot. Returns null when all eight slots are taken, or
            /// when curveEval is not an EndPoint, MidPoint, OriginPoint or CardinalPoint, so
            /// callers must allow for null.
            /// </summary>
            public IEdgePoint GetCurvePoint(IDesignEdge desEdge, ITrimmedCurveEvaluation curveEval)
            {
                IEdge iedge = desEdge.ModelerEdge;
                // The array is created lazily on first request, so a default struct needs no
                // set-up.
                if (this.edgePoints == null)
                    this.edgePoints = new EdgePoint[8];
                int index = 0;
                while (index < this.edgePoints.Length)
                {
                    if (this.edgePoints[index] != null)
                    {
                        EdgePoint edgePoint = this.edgePoints[index];
                        // Entries that are no longer valid for this edge are skipped but keep
                        // their slot, so they still count toward the limit of eight.
                        if (edgePoint.curveEvaluation.IsValidFor(iedge))
                        {
                            if (edgePoint.Evaluation.EqualPosition(curveEval))
                                return edgePoint;
                            ++index;
                        }
                        else
                            ++index;
                    }
                    else
                        break;
                }
                // Reaching the end of the loop without a break means every slot is used and none
                // matched.
                if (index == this.edgePoints.Length)
                    return null;
                if (!(curveEval is EndPoint) && !(curveEval is MidPoint) && !(curveEval is OriginPoint) && !(curveEval is CardinalPoint))
                    return null;
                this.edgePoints[index] = new EdgePoint(desEdge, curveEval);
                return this.edgePoints[index];
            }

            /// <summary>
            /// Takes only the first origin-point evaluation for the curve; null when the curve
            /// yields none or the cache cannot take it.
            /// </summary>
            private IEdgePoint GetCenterPoint(IDesignEdge desEdge)
            {
                ITrimmedCurveEvaluation curveEvaluation = OriginPoint.GetCurvePoints((ITrimmedCurve)desEdge.ModelerEdge).FirstOrDefault<ITrimmedCurveEvaluation>();
                if (curveEvaluation != null)
                    return this.GetCurvePoint(desEdge, curveEvaluation);
                return null;
            }

            /// <summary>
            /// Returns East, North, South, West in that order, only when the super-sketcher licence
            /// is on and the edge geometry is an ellipse; otherwise an empty array. Entries can be
            /// null if the cache is full.
            /// </summary>
            public IEdgePoint[] GetCardinalPoints(IDesignEdge desEdge)
            {
                IEdge iedge = desEdge.ModelerEdge;
                if (!License.Instance.IsSuperSketcherEnabled || !iedge.IsGeometry<IEllipse>())
                    return EmptyArray<IEdgePoint>.Default;
                return new IEdgePoint[4]
                {
                    this.GetCurvePoint(desEdge, (ITrimmedCurveEvaluation) new CardinalPoint((ITrimmedCurve) iedge, CardinalDirection.East)),
                    this.GetCurvePoint(desEdge, (ITrimmedCurveEvaluation) new CardinalPoint((ITrimmedCurve) iedge, CardinalDirection.North)),
                    this.GetCurvePoint(desEdge, (ITrimmedCurveEvaluation) new CardinalPoint((ITrimmedCurve) iedge, CardinalDirection.South)),
                    this.GetCurvePoint(desEdge, (ITrimmedCurveEvaluation) new CardinalPoint((ITrimmedCurve) iedge, CardinalDirection.West))
                };
            }

            /// <summary>
            /// Periodic (closed) edges have no end points, so they get an empty array; otherwise
            /// start first, then end.
            /// </summary>
            public IEdgePoint[] GetEndPoints(IDesignEdge desEdge)
            {
                IEdge edge = desEdge.ModelerEdge;
                if (edge.IsPeriodic())
                    return EmptyArray<IEdgePoint>.Default;
                return new IEdgePoint[2]
                {
                    this.GetCurvePoint(desEdge, (ITrimmedCurveEvaluation) new EndPoint((ITrimmedCurve) edge, true)),
                    this.GetCurvePoint(desEdge, (ITrimmedCurveEvaluation) new EndPoint((ITrimmedCurve) edge, false))
                };
            }

            /// <summary>
            /// Same pattern as GetCenterPoint but for the first mid-point evaluation.
            /// </summary>
            private IEdgePoint GetMidPoint(IDesignEdge desEdge)
            {
                ITrimmedCurveEvaluation curveEvaluation = MidPoint.GetCurvePoints((ITrimmedCurve)desEdge.ModelerEdge).FirstOrDefault<ITrimmedCurveEvaluation>();
                if (curveEvaluation != null)
                    return this.GetCurvePoint(desEdge, curveEvaluation);
                return null;
            }

            /// <summary>
            /// Under the current behaviour the result is ordered cardinal points, end points, mid
            /// point, centre point; a missing mid or centre point is left out rather than added as
            /// null. Otherwise only end points are returned.
            /// </summary>
            public IEdgePoint[] GetAllPoints(IDesignEdge edge)
            {
                // Every call here fills the shared cache, so asking for all points can use up to
                // eight slots on one ellipse: four cardinal, two end, one mid and one centre.
                if (LegacyBehavior.IsCurrent(1.234))
                {
                    IEdgePoint midPoint = this.GetMidPoint(edge);
                    IEdgePoint centerPoint = this.GetCenterPoint(edge);
                    IEdgePoint[] cardinalPoints = this.GetCardinalPoints(edge);
                    IEdgePoint[] endPoints = this.GetEndPoints(edge);
                    IEdgePoint[] allPoints = ArrayHelper.Concatenate<IEdgePoint>(cardinalPoints, endPoints);
                    if (midPoint != null)
                        allPoints = ArrayHelper.Append<IEdgePoint>(allPoints, midPoint);
                    if (centerPoint != null)
                        allPoints = ArrayHelper.Append<IEdgePoint>(allPoints, centerPoint);
                    return allPoints;
                }
                return this.GetEndPoints(edge);
            }

            /// <summary>
            /// Maps a vertex to the start or end point of the edge if it lies within tolerance;
            /// null for periodic edges or vertices at neither end.
            /// </summary>
            public IEdgePoint GetCurvePoint(IDesignEdge desEdge, IVertex vertex)
            {
                IEdge edge = desEdge.ModelerEdge;
                if (edge.IsPeriodic())
                    return (IEdgePoint)null;
                // Tolerance is the squared vertex precision, raised to at least the squared length
                // accuracy. Example: precision 0.01 gives 1e-4 (if that is the larger), so a
                // vertex 0.009 from the start (squared 8.1e-5) maps to the start point.
                double num = Math.Max(vertex.ComputePrecision() * vertex.ComputePrecision(), Accuracy.LengthAccuracySquared);
                // Start is tested before end, so on an edge short enough that both ends are within
                // tolerance the start point wins.
                if ((vertex.Position - edge.StartPoint).MagnitudeSquared <= num + Accuracy.DoubleAccuracy)
                    return this.GetCurvePoint(desEdge, (ITrimmedCurveEvaluation)new EndPoint((ITrimmedCurve)edge, true));
                if ((vertex.Position - edge.EndPoint).MagnitudeSquared <= num + Accuracy.DoubleAccuracy)
                    return this.GetCurvePoint(desEdge, (ITrimmedCurveEvaluation)new EndPoint((ITrimmedCurve)edge, false));
                return (IEdgePoint)null;
            }

            #endregion
        }
        #endregion

        #region Fields

        /// <summary>
        /// Replaced by the Evaluation getter whenever the owning modeler edge or its orientation
        /// changes, so it may be stale until Evaluation is read.
        /// </summary>
        private ITrimmedCurveEvaluation curveEvaluation;
        /// <summary>
        /// Records the edge orientation that curveEvaluation currently matches; toggled together
        /// with each reversal.
        /// </summary>
        private bool isEvaluationForReversedEdge;

        #endregion

        #region Constructor



        /// <summary>
        /// Private, so instances come only from EdgePointCache; the orientation is captured here as
        /// the baseline for later reversal checks.
        /// </summary>
        private EdgePoint(IDesignEdge parent, ITrimmedCurveEvaluation curveEvaluation) : base(parent)
        {
            this.curveEvaluation = curveEvaluation;
            this.isEvaluationForReversedEdge = parent.ModelerEdge.IsReversed;
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Reads the curveEvaluation field directly rather than through Evaluation, so the moniker
        /// holds the data and reversal flag as of the last re-bind.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return (IMoniker<TEvaluation>) new EdgePointMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.curveEvaluation.GetEvaluationData(), this.isEvaluationForReversedEdge);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence) new EdgePointOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Delegates to the moniker's own lookup; null when the moniker is not an EdgePointMoniker
        /// of IEdgePoint.
        /// </summary>
        public IEvaluation GetEdgePointForEdge(IDesignEdge edge)
        {
            if (this.Moniker is EdgePointMoniker<IEdgePoint> moniker)
                return moniker.GetEdgePointForEdge(edge);
            return (IEvaluation)null;
        }

        #endregion

        #region ISegmentPoint Members

        IMoniker<ISegmentPoint> ISegmentPoint.Moniker
        {
            get { return this.GetMoniker<ISegmentPoint>(this.Context); } 
        }

        IMoniker<ISegmentPoint> ISegmentPoint.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegmentPoint>(sourceContext);
        }

        ISegment ISegmentPoint.Parent
        {
            get
            {
                return (ISegment) this.Parent;
            }
            // The parent is fixed at construction; reassigning it through any interface throws.
            set { throw ImplicitEvaluationBase.ErrorNotSupported; }
        }

        #endregion

        #region IEdgePoint Members

        /// <summary>
        /// Determines if edge point is of a certain trimmed curve evaluation type.
        /// </summary>
        /// <typeparam name="TTrimmedCurveEvaluation">Type of trimmed curve evaluation to check against</typeparam>
        /// <returns>True if edge point is of type <typeparamref name="TTrimmedCurveEvaluation"/>, else false.</returns>
        public bool IsType<TTrimmedCurveEvaluation>() where TTrimmedCurveEvaluation : ITrimmedCurveEvaluation
        {
            return this.curveEvaluation is TTrimmedCurveEvaluation;
        }

        /// <summary>
        ///  Determines if the point represents a point on the curve.
        /// </summary>
        public bool IsOnCurve
        {
            get { return this.curveEvaluation.IsOnCurve; }
        }

        /// <summary>
        /// A type test only; it does not check that the point still resolves on its edge.
        /// </summary>
        public static bool IsValid(IEvaluation evaluation)
        {
            return evaluation is IEdgePoint;
        }

        public PointOnTrimCurveState IsOnTrimCurve
        {
            get { return this.curveEvaluation.IsOnTrimCurve; }
        }

        public IMoniker<IEdgePoint> Moniker
        {
            get { return this.GetMoniker<IEdgePoint>(this.Context); }  
        }

        public IMoniker<IEdgePoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IEdgePoint>(sourceContext); 
        }

        #endregion

        #region Old Methods
        /// <summary>
        /// Has an empty body, so calling it on an edge point has no effect.
        /// </summary>
        public override void Delete() { }
        #endregion

        public IDesignEdge Parent
        {
            get
            {
                return (IDesignEdge) base.Parent;
            }
            set { throw ImplicitEvaluationBase.ErrorNotSupported; }
        }

        public ITrimmedCurveEvaluation Evaluation
        {
            get
            {
                // The modeler edge can be replaced under the same design edge; in that case the
                // evaluation is cloned onto the new curve so its position is recomputed there.
                IEdge modelerEdge = this.Parent.ModelerEdge;
                if (this.curveEvaluation.TrimmedCurveOwner != (object) modelerEdge)
                    this.curveEvaluation = this.curveEvaluation.Clone((ITrimmedCurve) modelerEdge);
                // The clone happens first so that any reversal applies to the evaluation already
                // bound to the current edge. Flipping the flag with it stops the next read from
                // reversing a second time.
                if (this.isEvaluationForReversedEdge != modelerEdge.IsReversed)
                {
                    this.curveEvaluation = this.curveEvaluation.Reverse;
                    this.isEvaluationForReversedEdge = !this.isEvaluationForReversedEdge;
                }
                return this.curveEvaluation;
            }
        }

        /// <summary>
        /// Starts with the parent edge's own faces, then adds the faces around the edge vertex that
        /// sits at the point. Uses exact position equality, so a mid or cardinal point that is not
        /// at a vertex yields only the parent's faces.
        /// </summary>
        public ICollection<IDesignFace> AdjacentFaces
        {
            get
            {
                Point3D point = Evaluation.Point;
                IDesignEdge parent = Parent;
                Set<IDesignFace> set = new Set<IDesignFace>();
                set.AddRange(parent.Faces);
                IVertex vertex = null;
                foreach (IVertex v in EdgeHelper.GetVertices(parent.ModelerEdge))
                {
                    if (v.Position == point)
                    {
                        vertex = v;
                        break;
                    }
                }
                if (vertex != null)
                {
                    foreach (IFace face in vertex.Faces)
                    {
                        // Modeler faces with no design face in the parent's form are left out.
                        IDesignFace designFace = parent.Parent.Form.GetDesignFace(face);
                        if (designFace != null)
                        {
                            set.Add(designFace);
                        }
                    }
                }
                return set;
            }
        }

        public ICollection<IDesignEdge> AdjacentEdges
        {
            get
            {
                // Changes to how we handle vertex precision when creating vertex from Port Controller requires this change
                // otherwise this will fail to find the vertex of the edge that is at the same point due to how coincident vertices do not
                // get vertex sounded. Their position is at the agreed point, but the underlying precision retains the original precision.
                Point3D point = Evaluation.Point;
                IDesignEdge parent = Parent;
                Set<IDesignEdge> set = new Set<IDesignEdge>();
                // The parent edge is always included, even when no vertex matches.
                set.Add(parent);
                IVertex vertex = null;
                
                
                foreach (IVertex v in EdgeHelper.GetVertices(parent.ModelerEdge))
                {
                    double precision = v.Precision;
                    // if the precision is too small the inVicinity check could fail, trying to get closer to the agreed point here
                    // won't fix anything, but it's harmless and will allow us to get vertices that are close, but not coincident
                    if (precision < Accuracy.LengthAccuracy)
                        precision = Accuracy.LengthAccuracy;
                    // A vertex counts as this point if it is within its own precision, floored at
                    // the length accuracy; the first such vertex is used.
                    if ( v.Position.IsInVicinity(point, precision)) 
                    {
                        vertex = v;
                        break;
                    }
                }
                if (vertex != null)
                {
                    foreach (IEdge face in vertex.Edges)
                    {
                        // Modeler edges with no design edge in the form are skipped.
                        IDesignEdge designEdge = parent.Parent.Form.GetDesignEdge(face);
                        if (designEdge != null)
                        {
                            set.Add(designEdge);
                        }
                    }
                }
                return set;
            }
        }

        /// <summary>
        /// Exact position match only; returns null for points that are not at an edge vertex,
        /// unlike the tolerance-based search in AdjacentEdges.
        /// </summary>
        public IVertex Vertex
        {
            get
            {
                Point3D point = Evaluation.Point;
                foreach (IVertex v in EdgeHelper.GetVertices(Parent.ModelerEdge))
                {
                    if (v.Position == point )
                    {
                        return v;
                    }
                }
                return null;
            }
        }

        #region ICurveEvaluation Members

        public ICurve Curve
        {
            get { return Evaluation.Curve; }
        }

        public Point3D Point
        {
            get { return Evaluation.Point; }
        }

        public Direction Tangent
        {
            get { return Evaluation.Tangent; }
        }

        public Vector Derivative
        {
            get { return Evaluation.Derivative; }
        }

        public Vector Derivative2
        {
            get { return Evaluation.Derivative2; }
        }

        public double Curvature
        {
            get { return Evaluation.Curvature; }
        }

        public ICurveEvaluation Clone(double newParam)
        {
            return null;
        }

        public double Param
        {
            get { return Evaluation.Param; }
        }

        #endregion

        /// <summary>
        /// Hides the base method with new rather than overriding it; adds the parent edge's update
        /// state so that changes to the edge are recorded as changes to this point.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            IDesignEdge designEdge = this.Parent;
            if (designEdge != null)
            {
                state.AddState(((IEvaluation) designEdge).UpdateState);
            }
        }

        #region IGeometric Members
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return this.GetMoniker<IGeometric>(this.Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return this.GetMoniker<IGeometric>(this.Context); }
        }

        /// <summary>
        /// Always succeeds, wrapping the current point in a new point curve on each call.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = this.Geometry;
            return true;
        }

        private IPointCurve Geometry
        {
            get
            {
                return new PointGeometryCurve(this.Point);
            }
        }

        /// <summary>
        /// Returns null when the point geometry is not of the requested type, since it uses an as
        /// cast.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>()
            where TGeometry : class, IGeometry
        {
            IGeometry geometry;
            return this.TryGetGeometry(out geometry) ? geometry as TGeometry : default(TGeometry);
        }

        /// <summary>
        /// True only for geometry types that the point curve is assignable to.
        /// </summary>
        public bool IsGeometry<TGeometry>()
            where TGeometry : class, IGeometry
        {
            IGeometry _;
            return this.TryGetGeometry(out _) && (_ is TGeometry);
        }

        /// <summary>
        /// Follows the parent edge's flag, not isEvaluationForReversedEdge.
        /// </summary>
        public bool IsReversed
        {
            get { return this.Parent.IsReversed; }
        }
        #endregion

        #region IBoundedGeometric Members
        /// <summary>
        /// The box is the single point with the transform applied.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            // A degenerate box holding only the transformed point.
            return new Box(trans * this.Point);
        }

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.Moniker
        {
            get { return this.GetMoniker<ISegmentPoint>(this.Context); }
        }

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegmentPoint>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext); 
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(this.Context); } 
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(this.Context); }  
        }
        #endregion

        #region IBoundedSpatial Members
        /// <summary>
        /// Builds a new point curve each call, so the result reflects the point at call time.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {            
            boundedSpatial = new PointGeometryCurve(Point);
            return true;
        }
        #endregion

        #region IHasExtremePoints Members
        /// <summary>
        /// A single point is its own extreme in every direction, so the directions are ignored.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            extremePoint = this.Point;
            return true;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            extremePoint = this.Point;
            return true;
        }

        /// <summary>
        /// Every point projects onto the one point this object represents.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return this.Point;
        }

        /// <summary>
        /// Exact equality with no tolerance.
        /// </summary>
        public bool ContainsPoint(Point3D point)
        {
            return this.Point == point;
        }
        #endregion

        #region IHasLinkedColor methods
        IHasColor IHasLinkedColor.ColorDeterminant
        {
            // Colour is taken from the parent edge when it has one; otherwise this is null.
            get { return this.Parent as IHasColor; }
        }

        bool IHasLinkedColor.SetColorOnDeterminant
        {
            // False, so colour is not pushed back onto the parent edge from here.
            get { return false; }
        }
        #endregion
    }

    public static class NominalBoundedSpatialHelper
    {
        /// <summary>
        /// Succeeds only for evaluations that are IBoundedGeometric; anything else fails through
        /// TryGetHelper.Failed.
        /// </summary>
        public static bool TryGetBoundedSpatial(IEvaluation eval, out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {
            if (eval is IBoundedGeometric boundedGeom)
            {
                return boundedGeom.TryGetBoundedGeometry(out boundedSpatial);
            }
            return TryGetHelper.Failed(out boundedSpatial);
        }

        /// <summary>
        /// The point of all the objects farthest along dir1, ties within length accuracy broken by
        /// dir2, then dir3, as each object's own extreme point is found. Fails when no object gives one.
        /// </summary>
        public static bool TryGetExtremePoint(this IEnumerable<IHasExtremePoints> objects, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            // Stays false until some object gives a point, so an empty sequence or one where every
            // object fails returns false and leaves the origin in extremePoint.
            bool found = false;
            extremePoint = Point3D.Origin;
            foreach (IHasExtremePoints obj in objects)
            {
                Point3D point;
                if (!obj.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out point))
                    continue;
                if (found)
                {
                    Vector offset = point - extremePoint;
                    // Each direction is compared with length tolerance and the next one is used
                    // only when the earlier one ties. Example: with dir1 = +X, points at x = 5 and
                    // x = 5 + a sub-tolerance offset tie, and then dir2 decides.
                    int comparison = Accuracy.CompareLength(Vector.Dot(offset, dir1), 0);
                    if (comparison == 0) comparison = Accuracy.CompareLength(Vector.Dot(offset, dir2), 0);
                    if (comparison == 0) comparison = Accuracy.CompareLength(Vector.Dot(offset, dir3), 0);
                    // A candidate that ties on all three directions, or is behind, is skipped, so
                    // among equal points the first one found is kept.
                    if (comparison <= 0)
                        continue;
                }
                extremePoint = point;
                found = true;
            }
            return found;
        }
    }

}
