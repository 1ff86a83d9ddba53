/*
 * Represents a point on the line segment of a datum target line, stored as a trimmed-curve
 * evaluation and exposed through many geometric interfaces. Every curve query goes through the
 * Evaluation getter, which re-bases the stored evaluation whenever the parent's line segment has
 * changed. Every geometry, bounding box, extreme point and projection query collapses to the
 * single Point. Monikers pair the parent line's moniker with the evaluation data so the point can
 * be found again after changes. The nested cache struct is the only shown creator of instances,
 * and it keeps at most three points per line, each an end point or a midpoint.
 */
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    public class DatumTargetLinePoint : ImplicitEvaluation<IDatumTargetLinePoint>, IDatumTargetLinePoint, ISegmentPoint, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegmentPoint>, ICurveEvaluation, IHasLinkedColor, IHasColor, IHasMoniker<IDatumTargetLinePoint>
    {
        /// <summary>
        /// Replaced by the Evaluation getter when the segment changes; IsType, IsOnCurve,
        /// IsOnTrimCurve and GetMoniker read it directly, without that refresh.
        /// </summary>
        private ITrimmedCurveEvaluation curveEvaluation;

        /// <summary>
        /// Private, so instances come from DatumTargetLinePointCache.GetCurvePoint, which hands out
        /// one shared object per position on a line.
        /// </summary>
        private DatumTargetLinePoint(IDatumTargetLine parent, ITrimmedCurveEvaluation curveEvaluation)
            : base(parent)
        {
            this.curveEvaluation = curveEvaluation;
        }

        #region Moniker Implementation
        /// <summary>
        /// Every typed Moniker and GetTargetMoniker below funnels here; the parent's target moniker
        /// for the same source context plus the evaluation data is what
        /// DatumTargetLinePointMoniker.Resolve later turns back into a point.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new DatumTargetLinePointMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), curveEvaluation.GetEvaluationData());
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other kind makes this cast throw.
            return new DatumTargetLinePointOcc((ITransformInstance)instance, this);
        }
        #endregion

        #region ISegmentPoint Implementation
        #region IHasMoniker Implementation
        IMoniker<ISegmentPoint> ISegmentPoint.Moniker
        {
            get { return GetMoniker<ISegmentPoint>(Context); }
        }

        IMoniker<ISegmentPoint> ISegmentPoint.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegmentPoint>(sourceContext);
        }
        #endregion

        ISegment ISegmentPoint.Parent
        {
            get
            {
                // Assumes the parent line also implements ISegment; otherwise the cast throws.
                return (ISegment)base.Parent;
            }
            set
            {
                // The parent is fixed at construction, so both Parent setters refuse to change it.
                throw ImplicitEvaluationBase.ErrorNotSupported;
            }
        }
        #endregion

        #region INotion Implementation
        /// <summary>
        /// Tests the runtime type of the stored evaluation; for a point created from an EndPoint,
        /// IsType&lt;EndPoint&gt;() is true and IsType&lt;MidPoint&gt;() is false.
        /// </summary>
        public bool IsType<TTrimmedCurveEvaluation>() where TTrimmedCurveEvaluation : ITrimmedCurveEvaluation
        {
            return this.curveEvaluation is TTrimmedCurveEvaluation;
        }

        public bool IsOnCurve
        {
            get
            {
                return this.curveEvaluation.IsOnCurve;
            }
        }

        public static bool IsValid(IEvaluation evaluation)
        {
            // A pure type test; any implementation of IDatumTargetLinePoint passes, not only this
            // class.
            return evaluation is IDatumTargetLinePoint;
        }

        public PointOnTrimCurveState IsOnTrimCurve
        {
            get
            {
                return this.curveEvaluation.IsOnTrimCurve;
            }
        }

        public IMoniker<IDatumTargetLinePoint> Moniker
        {
            get
            {
                return GetMoniker<IDatumTargetLinePoint>(Context);
            }
        }

        public IMoniker<IDatumTargetLinePoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumTargetLinePoint>(sourceContext);
        }

        public IDatumTargetLine Parent
        {
            get
            {
                return (IDatumTargetLine)base.Parent;
            }
            set
            {
                throw ImplicitEvaluationBase.ErrorNotSupported;
            }
        }

        /// <summary>
        /// When the parent has a segment and the evaluation's owner differs from it, the evaluation
        /// is cloned onto the new segment and stored, so this and later reads use current geometry.
        /// When the parent has no segment, the last stored evaluation is returned unchanged.
        /// </summary>
        public ITrimmedCurveEvaluation Evaluation
        {
            get
            {
                LineSegment segment;
                if (this.Parent.TryGetLineSegment(out segment))
                {
                    if (this.curveEvaluation.TrimmedCurveOwner != segment)
                    {
                        this.curveEvaluation = this.curveEvaluation.Clone(segment);
                    }
                }
                return this.curveEvaluation;
            }
        }

        public ICurve Curve
        {
            get
            {
                // Curve, Point, Tangent, the derivatives, Curvature and Param all read through
                // Evaluation so they follow changes to the line segment.
                return this.Evaluation.Curve;
            }
        }

        public Point3D Point
        {
            get
            {
                return this.Evaluation.Point;
            }
        }

        public Direction Tangent
        {
            get
            {
                return this.Evaluation.Tangent;
            }
        }

        public Vector Derivative
        {
            get
            {
                return this.Evaluation.Derivative;
            }
        }

        public Vector Derivative2
        {
            get
            {
                return this.Evaluation.Derivative2;
            }
        }

        public double Curvature
        {
            get
            {
                return this.Evaluation.Curvature;
            }
        }

        public ICurveEvaluation Clone(double newParam)
        {
            return null;
        }

        public double Param
        {
            get
            {
                return this.Evaluation.Param;
            }
        }

        /// <summary>
        /// Adds the parent line's update state to this point's own, so a change to the line is
        /// recorded as a change to the point; the null check skips this when there is no parent.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            IDatumTargetLine par = Parent;
            if (par != null)
            {
                state.AddState(par.UpdateState);
            }
        }

        #region IHasMoniker Implementation
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }
        #endregion

        #region IGeometric implementation
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
            // Wraps the current Point in a new geometry object on each call and always reports
            // success.
            geometry = new PointGeometryCurve(Point);
            return true;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry g;
            // Yields null when the point geometry is not of the requested type, since the try call
            // always succeeds.
            return TryGetGeometry(out g) ? g as TGeometry : default(TGeometry);
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry g;
            return (TryGetGeometry(out g)) && g is TGeometry;
        }

        public bool IsReversed
        {
            get
            {
                // Orientation is taken from the parent line, not from the evaluation.
                return Parent.IsReversed;
            }
        }
        #endregion

        #region IBoundedGeometric Implementation

        /// <summary>
        /// The box is the single point with the transform applied.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            return new Box(trans * Point);
        }

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.Moniker
        {
            get { return GetMoniker<ISegmentPoint>(Context); }
        }

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegmentPoint>(sourceContext);
        }

        #region IHasMoniker Implementation
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }
        #endregion

        #region IBoundedGeometric implementation
        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            // Same point geometry as TryGetGeometry, built afresh on each call.
            boundedGeometry = new PointGeometryCurve(Point);
            return true;
        }
        #endregion
        #endregion IBoundedGeometric Implementation

        #region IHasExtremePoints Implementation

        /// <summary>
        /// The direction arguments are ignored in both overloads: a single point is the extreme
        /// point in every direction.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            extremePoint = Point;
            return (true);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            extremePoint = Point;
            return (true);
        }

        public Point3D ProjectPoint(Point3D point)
        {
            // Every input projects onto the one point, whatever its distance.
            return Point;
        }

        public bool ContainsPoint(Point3D point)
        {
            // Relies on Point3D's == operator; no tolerance is applied in this method.
            return Point == point;
        }
        #endregion

        #endregion

        #region IHasLinkedColor Implementation
        IHasColor IHasLinkedColor.ColorDeterminant
        {
            // Colour is taken from the parent datum target line.
            get { return Parent; }
        }

        bool IHasLinkedColor.SetColorOnDeterminant
        {
            get { return false; }
        }
        #endregion

        #region DatumTargetLineCache
        /// <summary>
        /// A struct whose array is created on first use; because structs copy by value, a copy
        /// taken before that first call keeps its own separate array.
        /// </summary>
        public struct DatumTargetLinePointCache
        {
            private DatumTargetLinePoint[] datumTargetLinePoints;

            /// <summary>
            /// Returns null when the line has no segment, when all three slots hold other
            /// positions, or when the evaluation is neither an EndPoint nor a MidPoint. Example:
            /// the start end point fills slot 0, the other end point slot 1, the midpoint slot 2; a
            /// repeat request for any of them returns the stored object, and a fourth distinct
            /// position returns null.
            /// </summary>
            public IDatumTargetLinePoint GetCurvePoint(IDatumTargetLine beam, ITrimmedCurveEvaluation curveEval)
            {
                LineSegment edge;
                if (!beam.TryGetLineSegment(out edge))
                {
                    return null;
                }

                // We only ever keep two or three DatumTargetLinePoints per edge, and the number
                // we do keep is a small constant that never changes. Hence creating an entire
                // hash table (e.g. HybridDictionary) just to save having to loop over the items
                // in an array like this is probably a bad trade-off unless this approach gets
                // profiled and found to be slow.
                if (datumTargetLinePoints == null)
                {
                    datumTargetLinePoints = new DatumTargetLinePoint[3];
                }
                int i = 0;
                // Slots fill from index 0 with no gaps, so the first null slot marks the end of
                // the stored points and is where a new one goes.
                while (i < datumTargetLinePoints.Length && datumTargetLinePoints[i] != null)
                {
                    // Going through Evaluation may first re-base the stored point onto the current
                    // segment, so positions are compared on the same geometry.
                    if (datumTargetLinePoints[i].Evaluation.EqualPosition(curveEval))
                    {
                        return datumTargetLinePoints[i];
                    }
                    i++;
                }
                // All slots are taken and none matched, so nothing new can be stored.
                if (i == datumTargetLinePoints.Length)
                {
                    return null;
                }

                // Only end points and midpoints are stored; other evaluations are never cached or
                // returned.
                if (!(curveEval is EndPoint || curveEval is MidPoint))
                {
                    return null;
                }

                datumTargetLinePoints[i] = new DatumTargetLinePoint(beam, curveEval);
                return datumTargetLinePoints[i];
            }

            public IDatumTargetLinePoint[] GetEndPoints(IDatumTargetLine beam)
            {
                LineSegment edge;
                if (!beam.TryGetLineSegment(out edge))
                {
                    return EmptyArray<IDatumTargetLinePoint>.Default;
                }
                // Builds one EndPoint evaluation for each value of the flag; either entry can be
                // null if GetCurvePoint declines it.
                return new IDatumTargetLinePoint[] { GetCurvePoint(beam, new EndPoint(edge, true)), GetCurvePoint(beam, new EndPoint(edge, false)) };
            }

            public IDatumTargetLinePoint GetMidPoint(IDatumTargetLine beam)
            {
                LineSegment segment;
                if (!beam.TryGetLineSegment(out segment))
                {
                    return null;
                }
                // MidPoint.GetCurvePoint can return null for this segment, which is passed on to
                // the caller.
                MidPoint midPointEval = MidPoint.GetCurvePoint(segment, segment.MidPoint);
                if (midPointEval == null)
                    return null;
                return GetCurvePoint(beam, midPointEval);
            }

            public IDatumTargetLinePoint[] GetAllPoints(IDatumTargetLine beam)
            {
                // Returns the same pair as GetEndPoints; the midpoint is reached only through
                // GetMidPoint.
                return GetEndPoints(beam);
            }
        }
        #endregion
    }
}
