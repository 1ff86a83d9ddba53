/*
 * Represents one point on a sketch curve by wrapping a trimmed-curve evaluation and exposing it
 * through the ICurvePoint, ISegmentPoint, IGeometric and IBoundedGeometric interfaces. Every
 * Moniker and GetTargetMoniker member goes through GetMoniker, which pairs the parent curve's
 * moniker with the evaluation data and differs only in its type argument. Geometric reads such as
 * Point, Tangent and Curvature go through Evaluation, which first rebinds the stored evaluation to
 * the parent's current trimmed curve. As bounded geometry the object acts as a single point, so
 * its extreme points, projections and bounding box all come from Point.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Sketch
{
    internal class CurvePoint : ImplicitEvaluation<ICurvePoint>, ICurvePoint
    {
        /// <summary>
        /// The evaluation is not readonly because Evaluation replaces it with a clone once the
        /// parent's trimmed curve is no longer its owner.
        /// </summary>
        OblaLio.Geometry.ITrimmedCurveEvaluation curveEvaluation;

        public CurvePoint(ISketchCurve parent, OblaLio.Geometry.ITrimmedCurveEvaluation curveEvaluation) : base(parent)
        {
            this.curveEvaluation = curveEvaluation;
        }
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // This reads the field directly rather than through Evaluation, so no rebinding to the
            // parent's current trimmed curve happens before the data is captured.
            return new CurvePointMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), curveEvaluation.GetEvaluationData());
        }
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws InvalidCastException.
            return new CurvePointOcc((ITransformInstance)instance, this);
        }
        public override ICollection<IEvaluation> Survivors
        {
            get
            {
                LazyList<IEvaluation> list = new LazyList<IEvaluation>();
                // Only sketch curves among the parent's survivors are considered, and a curve that
                // returns null for this evaluation is skipped, so the result can be empty.
                foreach (ISketchCurve sketchCurve in Parent.Survivors.Filter<ISketchCurve>())
                {
                    ICurvePoint point = sketchCurve.GetCurvePoint(curveEvaluation);
                    if (point != null)
                        list.Add(point);
                }
                return list.List;
            }
        }
        public override void Delete()
        {
        }
        // ISegmentPoint
        IMoniker<ISegmentPoint> ISegmentPoint.Moniker
        {
            get { return GetMoniker<ISegmentPoint>(Context); }
        }
        IMoniker<ISegmentPoint> ISegmentPoint.GetTargetMoniker(IEvalContext sourceContext)
        { return GetMoniker<ISegmentPoint>(sourceContext); }

        ISegment ISegmentPoint.Parent
        {
            get { return Parent; }
            // The parent is fixed at construction, so assigning it through this interface always
            // throws.
            set { throw ErrorNotSupported; }
        }
        // ICurvePoint
        public bool IsType<TTrimmedCurveEvaluation>() where TTrimmedCurveEvaluation : ITrimmedCurveEvaluation
        {
            // The test is made against the stored evaluation's concrete type, without the
            // rebinding that Evaluation does.
            return curveEvaluation is TTrimmedCurveEvaluation;
        }
        public bool IsOnCurve
        {
            get { return curveEvaluation.IsOnCurve; }
        }
        public PointOnTrimCurveState IsOnTrimCurve
        {
            get { return curveEvaluation.IsOnTrimCurve; }
        }
        public IMoniker<ICurvePoint> Moniker
        {
            get { return GetMoniker<ICurvePoint>(Context); }
        }
        public IMoniker<ICurvePoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICurvePoint>(sourceContext);
        }
        public ISketchCurve Parent
        {
            get { return (ISketchCurve)base.Parent; }
            set { throw ErrorNotSupported; }
        }

        public ITrimmedCurveEvaluation Evaluation
        {
            get
            {
                // Compares owners by reference: if the parent now holds a different trimmed curve,
                // the evaluation is cloned and pointed at it, and the clone is stored in the field
                // so later reads skip this step.
                ITrimmedCurve trimCurve = Parent.TrimmedCurve;
                if (curveEvaluation.TrimmedCurveOwner != trimCurve)
                {
                    curveEvaluation = curveEvaluation.Clone();
                    curveEvaluation.TrimmedCurveOwner = trimCurve;
                }
                return curveEvaluation;
            }
        }

        public ITrimmedCurveEvaluationData EvaluationData
        {
            get { return curveEvaluation.GetEvaluationData(); }
        }

        /// <summary>
        /// Unlike Evaluation, this leaves the stored field unchanged and returns null when the
        /// evaluation data does not apply to the given curve.
        /// </summary>
        public ITrimmedCurveEvaluation EvaluateForCurve(ITrimmedCurve curve)
        {
            if (!curveEvaluation.IsValidFor(curve))
                return null;
            return curveEvaluation.Clone(curve);
        }

        public bool IsTangentTo(ICurveEvaluation otherPoint)
        {
            Direction tangent = Tangent;
            Direction otherTangent = otherPoint.Tangent;
            // A zero tangent on either side gives false before the parallel test is reached.
            return !tangent.IsZero && !otherTangent.IsZero && tangent.IsParallelTo(otherTangent);
        }
        public bool IsTangentTo(ISketchCurve otherCurve)
        {
            // The other curve must pass through this point; its tangent there is then found by
            // projecting the point onto it and compared by the overload above.
            if (!otherCurve.TrimmedCurve.ContainsPoint(Point))
                return false;
            ICurveEvaluation eval = otherCurve.TrimmedCurve.ProjectPoint(Point);
            return IsTangentTo(eval);
        }
        public bool IsPerpendicularTo(ICurveEvaluation otherPoint)
        {
            // As with tangency, a zero tangent on either side gives false before the perpendicular
            // test.
            return !(Tangent.IsZero || otherPoint.Tangent.IsZero) && Tangent.IsPerpendicularTo(otherPoint.Tangent);
        }
        public bool IsPerpendicularTo(ISketchCurve otherCurve)
        {
            // Uses the same containment and projection steps as IsTangentTo, with the
            // perpendicular comparison instead.
            if (!otherCurve.TrimmedCurve.ContainsPoint(Point))
                return false;
            ICurveEvaluation eval = otherCurve.TrimmedCurve.ProjectPoint(Point);
            return IsPerpendicularTo(eval);
        }
        public ICurve Curve
        {
            // This and the other geometric reads below go through Evaluation, so any of them can
            // trigger the rebind to a changed trimmed curve.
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
        public double Param
        {
            get { return Evaluation.Param; }
        }
        public Vector Derivative
        {
            get { return Evaluation.Derivative; }
        }

        public Vector Derivative2
        {
            get { return Evaluation.Derivative2; }
        }
        // curvature
        public double Curvature
        {
            get { return Evaluation.Curvature; }
        }
        public ICurveEvaluation Clone(double newParam)
        {
             return null;
        }

        public void RecordUpdateState(IUpdateState state)
        {
            // The base state is recorded first; the parent's update state is added only when both
            // the parent and the state are non-null.
            base.RecordUpdateState(state);
            if (Parent != null)
            {
                if (state != null)
                {
                    state.AddState(Parent.UpdateState);
                }
            }
        }
        // IGeometric
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }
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
            // Geometry builds a new point geometry on every read, so this always succeeds and
            // never yields null.
            geometry = Geometry;
            return (true);
        }
        IPointCurve Geometry
        {
            get { return new PointGeometryCurve(Point); }
        }
        TGeometry IGeometric.GetGeometry<TGeometry>()
        {
            IGeometry result;
            // The cast yields null when the requested type is not one the point geometry
            // implements.
            if (TryGetGeometry(out result))
                return result as TGeometry;
            return null;
        }
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry result;
            if (!TryGetGeometry(out result))
                return false;
            return result is TGeometry;
        }
        /// <summary>
        /// Direction follows the parent curve, because a point has no direction of its own.
        /// </summary>
        public bool IsReversed { get { return Parent.IsReversed; } }

        public Box GetBoundingBox(Matrix trans)
        {
            // A point's box is just the point itself, placed by the given transform.
            return new Box(trans * Point);
        }

        // ISegmentPoint

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.Moniker
        {
            get { return GetMoniker<ISegmentPoint>(Context); }
        }
        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegmentPoint>(sourceContext);
        }

        // IBoundedGeometric
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }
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
            // Assigning the point geometry here relies on IPointCurve converting to
            // IBoundedSpatialWithExtremePointsAndSpan; since Geometry is never null, this returns
            // true.
            boundedGeometry = Geometry;
            return boundedGeometry != null;
        }
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // A single point is its own extreme in every direction, so the three directions are
            // not used.
            extremePoint = Point;
            return true;
        }
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            // The modeler behavior is not used either; the result is the same as the overload
            // above.
            extremePoint = Point;
            return true;
        }
        public Point3D ProjectPoint(Point3D point)
        {
            // Projecting any point onto a single point gives that point, so the argument is not
            // used.
            return Point;
        }
        public bool ContainsPoint(Point3D point)
        {
            // Whether a point counts as contained is left entirely to the point geometry built
            // from Point.
            return ((ISpatial)Geometry).ContainsPoint(point);
        }
        IHasColor IHasLinkedColor.ColorDeterminant
        {
            // The color is linked to the parent sketch curve rather than held on the point.
            get { return Parent; }
        }
        bool IHasLinkedColor.SetColorOnDeterminant
        {
            get { return false; }
        }
    }
}
