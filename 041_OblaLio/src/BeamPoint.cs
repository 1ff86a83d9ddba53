using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Implementation of IBeamPoint evaluation.  This is based on the point geometry that
    /// is stored within the beam.  It's intended for beam sweeps which return points
    /// that live on the beam (and thereby can't be compared to the original geometry)
    ///
    /// Note that the current implementation reports back to the beam.  Though it's not
    /// necessarily intended for when the beam changes, this hasn't been tested.
    /// </summary>
    public class BeamPoint : ImplicitEvaluation<IBeamPoint>,
        IBeamPoint,
        IBoundedGeometric
    {
        private ITrimmedCurveEvaluation curveEvaluation;


        /// <summary>
        /// Simple non-robust beam point constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="curveEvaluation"></param>
        private BeamPoint(IBeam parent, ITrimmedCurveEvaluation curveEvaluation)
            : base(parent)
        {
            this.curveEvaluation = curveEvaluation;
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Only the evaluation data is stored, not the evaluation itself, so the moniker does
            // not depend on the current curve object.
            return new BeamPointMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.curveEvaluation.GetEvaluationData());
        }

        /// <summary>
        /// Creates an occurrence of the beam point
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BeamPointOcc((ITransformInstance)instance, this);
        }

        IMoniker<ISegmentPoint> ISegmentPoint.Moniker
        {
            get { return this.GetMoniker<ISegmentPoint>(base.Context); }
        }

        IMoniker<ISegmentPoint> ISegmentPoint.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegmentPoint>(sourceContext);
        }

        ISegment ISegmentPoint.Parent //same as the beam being the parent
        {
            // The cast succeeds only if the parent beam also implements ISegment.
            get { return (ISegment)this.Parent; }
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// Generic method for seeing if this beam point stems from a given type <typeparamref name="TTrimmedCurveEvaluation"/>
        /// </summary>
        /// <typeparam name="TTrimmedCurveEvaluation"></typeparam>
        /// <returns></returns>
        public bool IsType<TTrimmedCurveEvaluation>()
            where TTrimmedCurveEvaluation : ITrimmedCurveEvaluation
        {
            return curveEvaluation is TTrimmedCurveEvaluation;
        }

        /// <summary>
        /// Just returns if the curve evaluation "IsOnCurve"
        /// </summary>
        public bool IsOnCurve
        {
            get
            {
                return this.curveEvaluation.IsOnCurve;
            }
        }

        /// <summary>
        /// Check if evaluation is a compatible type
        /// </summary>
        /// <param name="evaluation"></param>
        /// <returns></returns>
        public static bool IsValid(IEvaluation evaluation)
        {
            return evaluation is IBeamPoint;
        }

        /// <summary>
        /// Checks if the curve evaluation is on the bounds of the curve
        /// </summary>
        public PointOnTrimCurveState IsOnTrimCurve
        {
            get
            {
                return this.curveEvaluation.IsOnTrimCurve;
            }
        }

        public IMoniker<IBeamPoint> Moniker
        {
            get { return this.GetMoniker<IBeamPoint>(base.Context); }
        }

        public IMoniker<IBeamPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBeamPoint>(sourceContext);
        }

        /// <summary>
        /// Reference back to the beam parent - read only
        /// </summary>
        public IBeam Parent
        {
            get { return (IBeam)base.Parent; }
            set { throw ErrorNotSupported; }

        }

        /// <summary>
        /// Curve evaluation on which this relies
        /// </summary>
        public ITrimmedCurveEvaluation Evaluation
        {
            get
            {
                ITrimmedCurve path;
                // When the beam's path has been replaced, the cached evaluation is cloned onto the
                // new path, so later reads follow the current geometry.
                if (this.Parent.TryGetPath(out path) && curveEvaluation.TrimmedCurveOwner != path)
                {
                    curveEvaluation = curveEvaluation.Clone(path);
                }
                return curveEvaluation;
            }
        }

        public ICurve Curve
        {
            get { return this.Evaluation.Curve; }
        }

        public OblaLio.Geometry.Point3D Point
        {
            get { return this.Evaluation.Point; }
        }

        public Direction Tangent
        {
            get { return this.Evaluation.Tangent; }
        }

        public Vector Derivative
        {
            get { return this.Evaluation.Derivative; }
        }

        public Vector Derivative2
        {
            get { return this.Evaluation.Derivative2; }
        }

        public double Curvature
        {
            get { return this.Evaluation.Curvature; }
        }

        public ICurveEvaluation Clone(double newParam)
        {
            return null;
        }

        public double Param
        {
            get { return this.Evaluation.Param; }
        }


        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            var parent = this.Parent;
            if (parent != null)
            {
                // The parent's state is recorded too, so a change to the beam invalidates this
                // point.
                state.AddState(parent.UpdateState);
            }
        }

        #region coming from IGeometric

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return this.GetMoniker<IGeometric>(base.Context); }
        }
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return this.GetMoniker<IGeometric>(base.Context); }
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
            // A new point geometry is made on every call from the current Point.
            geometry = new PointGeometryCurve(this.Point);
            return true;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry geometry;
            if (this.TryGetGeometry(out geometry))
            {
                return geometry as TGeometry;
            }
            return default(TGeometry);
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry geometry;
            return this.TryGetGeometry(out geometry) && geometry is TGeometry;
        }

        public bool IsReversed
        {
            get { return ((IGeometric)this.Parent).IsReversed; }
        }

        public Box GetBoundingBox(Geometry.Matrix trans)
        {
            return new Box(trans * Point);
        }

        #endregion

        #region from IBoundedGeometry

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.Moniker
        {
            get { return this.GetMoniker<ISegmentPoint>(base.Context); }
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
            get { return this.GetMoniker<IBoundedGeometric>(base.Context); }
        }
        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }
        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(base.Context); }
        }

        /// <summary>
        /// Simply wraps this point and returns it, since a point has no extent
        /// and thereby nothing to do with the ModelerBehavior
        /// </summary>
        /// <param name="boundedGeometry"></param>
        /// <returns></returns>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            boundedGeometry = new PointGeometryCurve(Point);
            return true;
        }

        /// <summary>
        /// Trivial treatment of extreme point
        /// </summary>
        /// <param name="dir1"></param>
        /// <param name="dir2"></param>
        /// <param name="dir3"></param>
        /// <param name="extremePoint"></param>
        /// <returns></returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            extremePoint = this.Point;
            return true;
        }

        /// <summary>
        /// Another trivial treatment of extreme point ... because there are no segments
        /// to consider, just return the point.
        /// </summary>
        /// <param name="dir1"></param>
        /// <param name="dir2"></param>
        /// <param name="dir3"></param>
        /// <param name="modelerBehavior"></param>
        /// <param name="extremePoint"></param>
        /// <returns></returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            extremePoint = this.Point;
            return true;
        }

        /// <summary>
        /// Note: retained for backwards compatibility - assumes this point *is* a point.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public Point3D ProjectPoint(Point3D point)
        {
            return Point;
        }

        /// <summary>
        /// Note: retained for backwards compatibility - assumes this point *is* a point.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool ContainsPoint(Point3D point)
        {
            return (Point == point);
        }
        #endregion

        /// <summary>
        /// Designed to handle colors, but ignore them.  The parent
        /// manages beam section points colors for matching/unmatching.
        /// </summary>
        IHasColor IHasLinkedColor.ColorDeterminant
        {
            get
            {
                return this.Parent;
            }
        }

        /// <summary>
        /// Designed to handle colors, but ignore them.  The parent
        /// manages beam section points colors for matching/unmatching.
        /// </summary>
        bool IHasLinkedColor.SetColorOnDeterminant
        {
            get { return false; }
        }

        /// <summary>
        /// A struct holding a reference to an array: copies share the filled array once it exists,
        /// but a copy made before the first call will create its own.
        /// </summary>
        public struct BeamPointCache
        {
            private BeamPoint[] beamPoints;

            /// <summary>
            /// Checks cache and creates and/or adds a new <see cref="BeamPoint"/> based on the given <see cref="ITrimmedCurveEvaluation"/>.
            /// </summary>
            /// <param name="beam"></param>
            /// <param name="curveEval"></param>
            /// <returns></returns>
            public IBeamPoint GetCurvePoint(IBeam beam, ITrimmedCurveEvaluation curveEval)
            {
                ITrimmedCurve path;
                if (!beam.TryGetPath(out path))
                {
                    return null;
                }

                // Doesn't work with periodic curves
                if (TrimmedCurve.IsPeriodic(path))
                {
                    return null;
                }

                if (beamPoints == null)
                {
                    // Three slots: two end points and the midpoint.
                    beamPoints = new BeamPoint[3];
                }

                int i = 0;

                // Relies on the fact that beamPoints gets filled in increasing order
                while (i < beamPoints.Length && beamPoints[i] != null)
                {
                    // Points are matched by position, so asking for the same spot again returns
                    // the same BeamPoint instance.
                    if (beamPoints[i].Evaluation.EqualPosition(curveEval))
                    {
                        return beamPoints[i];
                    }

                    ++i;
                }

                // If you asked for a third point, and ended up somewhere else...
                if (i == beamPoints.Length)
                {
                    return null;
                }

                // Only end points and midpoints are cached and returned; any other evaluation
                // gives null.
                if (!(curveEval is EndPoint||curveEval is MidPoint))
                {
                    return null;
                }

                // Current avenues for cleaner code lead to deep branches, which
                // would require refactoring.  What we're doing here is a minimal
                // simple change for a fast and backwards compatible fix
                beamPoints[i] = new BeamPoint(beam, curveEval);
                return beamPoints[i];
            }

            /// <summary>
            /// Gets endpoints of a beam
            /// </summary>
            /// <param name="beam"></param>
            /// <returns></returns>
            public IBeamPoint[] GetEndPoints(IBeam beam)
            {
                ITrimmedCurve path;
                if (!beam.TryGetPath(out path))
                {
                    return EmptyArray<IBeamPoint>.Default;
                }

                // Doesn't work with periodic curves
                if (TrimmedCurve.IsPeriodic(path))
                {
                    return EmptyArray<IBeamPoint>.Default;
                }

                // The start end point is always asked for first, so with empty slots it takes slot
                // 0 and the other end slot 1.
                return new IBeamPoint[] {
                    GetCurvePoint(beam, new EndPoint(path, true)),
                    GetCurvePoint(beam, new EndPoint(path, false))
                };
            }
            /// <summary>
            /// Gets the mid point of a beam.  Though you can get the
            /// same thing with a <see cref="MidPoint"/>, this function
            /// also allows the use of the <see cref="Legacy.BeamLegacyBehavior"/>.
            /// </summary>
            /// <param name="beam"></param>
            /// <returns></returns>
            public IBeamPoint GetMidPoint(IBeam beam)
            {
                ITrimmedCurve path;
                if (!beam.TryGetPath(out path))
                {
                    return null;
                }
                // A midpoint asked for before the end points takes an earlier slot; the order of
                // slots only follows the order of requests.
                MidPoint eval = MidPoint.GetCurvePoint(path, path.MidPoint);
                if (eval == null)
                {
                    return null;
                }
                return GetCurvePoint(beam, eval);
            }

            /// <summary>
            /// Simple method to get all points of a beam.  If <see cref="Legacy.BeamLegacyBehavior"/> is enabled
            /// the sequence will be EndPoint1, EndPoint2, and MidPoint.  Otherwise they will be EndPoint1, EndPoint2
            /// </summary>
            /// <param name="beam"></param>
            /// <returns></returns>
            public IBeamPoint[] GetAllPoints(IBeam beam)
            {
                // The legacy setting decides whether the midpoint is added after the two end
                // points.
                if (LegacyBehavior.IsCurrent(1.234))
                {
                    return ArrayHelper.Append<IBeamPoint>(GetEndPoints(beam), new IBeamPoint[] { GetMidPoint(beam) });
                }
                else
                {
                    return GetEndPoints(beam);
                }
            }
        }
    }




}
