/*
 * Gives datum target circles stable, serializable references to points on their circle curve, and
 * caches those points. A DatumTargetCirclePoint pairs its parent circle with a trimmed-curve
 * evaluation and answers position, derivative, geometry and bounds queries from that evaluation.
 * Its monikers store the parent's moniker plus the evaluation's data. Resolving one re-resolves
 * the circle, rebuilds an evaluation on the circle's current trimmed curve and asks the circle for
 * the matching point. The nested cache keeps up to three points per circle: it reuses one at an
 * equal position and creates new ones only for end and mid points.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Identifies a circle point by two parts, the parent circle's moniker and the data needed to
    /// rebuild the curve evaluation. It holds no reference to the point itself, so resolving always
    /// goes back through the circle.
    /// </summary>
    [Serializable]
    internal class DatumTargetCirclePointMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        private readonly IMoniker<IDatumTargetCircle> beamMoniker;
        /// <summary>
        /// Position data on the curve, applied to whatever trimmed curve the circle yields at
        /// resolve time.
        /// </summary>
        private readonly ITrimmedCurveEvaluationData evalData;

        public DatumTargetCirclePointMoniker(IMoniker<IDatumTargetCircle> beamMoniker, ITrimmedCurveEvaluationData evalData)
        {
            this.beamMoniker = beamMoniker;
            this.evalData = evalData;
        }

        /// <exclude/>
        protected DatumTargetCirclePointMoniker() { }

        public override String ToString()
        {
            return "DatumTargetCirclePointMoniker: beamMoniker {" + beamMoniker + "}, curveEvaluation {" + evalData + "}";
        }

        /// <summary>
        /// The as-cast only matches the same generic instantiation. Two monikers that differ only
        /// in TEvaluation are therefore not equal, even when their parts are.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            DatumTargetCirclePointMoniker<TEvaluation> beamPntMk = obj as DatumTargetCirclePointMoniker<TEvaluation>;
            if (beamPntMk == null)
                return false;
            else
                return beamPntMk.beamMoniker.Equals(this.beamMoniker) && beamPntMk.evalData.Equals(this.evalData);
        }

        public override Int32 GetHashCode()
        {
            // XOR of the two part hashes keeps monikers that are equal under Equals on the same
            // hash.
            return beamMoniker.GetHashCode() ^ evalData.GetHashCode();
        }

        /// <summary>
        /// Returns null when the circle no longer resolves in the given context.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IDatumTargetCircle beam = beamMoniker.Resolve(context);
            if (beam == null) return null;
            return GetDatumTargetCirclePointForBeam(beam);
        }

        /// <summary>
        /// Shared by Resolve and ResolveSurvivors. Returns null at either step: when the circle has
        /// no trimmed-curve form, or when the stored data yields no evaluation on that curve. The
        /// final point comes from the circle, so cached instances may be returned.
        /// </summary>
        private IEvaluation GetDatumTargetCirclePointForBeam(IDatumTargetCircle beam)
        {
            ITrimmedCurve trCurve;
            if (!beam.TryGetCircleAsTrimmedCurve(out trCurve)) return null;

            ITrimmedCurveEvaluation curveEval = evalData.GetEvaluation(trCurve);
            if (curveEval == null) return null;

            return beam.GetCurvePoint(curveEval);
        }

        public override Boolean ResolvesTo(IEvaluation eval)
        {
            DatumTargetCirclePoint beamPt = eval as DatumTargetCirclePoint;
            if (beamPt == null)
                return false;
            // Compares the parent moniker by value with Equals, as Equals on this type does.
            // Reading Evaluation here may re-bind the point's evaluation to the
            // circle's current curve first.
            return (this.beamMoniker.Equals(beamPt.Parent.Moniker) && beamPt.Evaluation.GetEvaluationData().Equals(this.evalData));
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving circle is mapped to its point. Survivors whose point cannot be built
            // map to null entries.
            return CollectionHelper.ConvertAll(beamMoniker.ResolveSurvivors(context), GetDatumTargetCirclePointForBeam);
        }

        public override Boolean IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Resolvability depends only on the parent circle's moniker.
            return this.beamMoniker.IsResolvable(doc, def);
        }

        protected sealed override Boolean HasInterDocRelationshipCore
        {
            get { return beamMoniker != null && beamMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return beamMoniker.InterDocRelationship; }
        }

        /// <inheritdoc/>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Keeps the same parent moniker and evaluation data under a new type argument. Because
            // of how Equals casts, the result does not compare equal to this moniker.
            return new DatumTargetCirclePointMoniker<TOtherEvaluation>(beamMoniker, evalData);
        }
    }

    /// <summary>
    /// A point on a datum target circle, with the circle as its parent. Its evaluation is re-bound
    /// lazily when the circle's curve object changes.
    /// </summary>
    public class DatumTargetCirclePoint : ImplicitEvaluation<IDatumTargetCirclePoint>, IDatumTargetCirclePoint
    {
        /// <summary>
        /// Replaced by the Evaluation getter with a clone whenever the circle's trimmed curve is a
        /// different object, so read it through Evaluation.
        /// </summary>
        private ITrimmedCurveEvaluation curveEvaluation;

        private DatumTargetCirclePoint(IDatumTargetCircle parent, ITrimmedCurveEvaluation curveEvaluation)
            : base(parent)
        {
            this.curveEvaluation = curveEvaluation;
        }

        /// <summary>
        /// All typed Moniker and GetTargetMoniker members funnel here. Each builds a fresh moniker
        /// from the parent's target moniker and the evaluation's current data.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new DatumTargetCirclePointMoniker<TEvaluation>(
                this.Parent.GetTargetMoniker(sourceContext),
                this.curveEvaluation.GetEvaluationData());
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other instance makes the cast throw
            // InvalidCastException.
            return new DatumTargetCirclePointOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// The explicit interface members below differ only in the type argument passed to
        /// GetMoniker.
        /// </summary>
        IMoniker<ISegmentPoint> ISegmentPoint.Moniker { get { return this.GetMoniker<ISegmentPoint>(this.Context); } }

        IMoniker<ISegmentPoint> ISegmentPoint.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegmentPoint>(sourceContext);
        }

        ISegment ISegmentPoint.Parent
        {
            get { return this.Parent; }
            // The parent is fixed at construction, so reassigning it through any interface throws.
            set { throw ErrorNotSupported; }
        }

        public bool IsType<TTrimmedCurveEvaluation>() where TTrimmedCurveEvaluation : ITrimmedCurveEvaluation
        {
            // Tests the stored evaluation directly without re-binding. The evaluation's kind, such
            // as end point or mid point, does not change on clone.
            return this.curveEvaluation is TTrimmedCurveEvaluation;
        }

        public bool IsOnCurve { get { return this.curveEvaluation.IsOnCurve; } }
        /// <summary>
        /// A type test only; it does not check whether the point is still on its circle.
        /// </summary>
        public static bool IsValid(IEvaluation evaluation)
        {
            return evaluation is IDatumTargetCirclePoint;
        }

        public PointOnTrimCurveState IsOnTrimCurve { get { return this.curveEvaluation.IsOnTrimCurve; } }

        /// <summary>
        /// The moniker associated with this entity.
        /// Note: The moniker will identify the id of the entity at the time that GetMoniker
        /// is called.  The moniker will not be updated to refer to future ids of the entity.
        /// </summary>
        public new IMoniker<IDatumTargetCirclePoint> Moniker { get { return this.GetMoniker<IDatumTargetCirclePoint>(this.Context); } }

        /// <inheritdoc/>
        public IMoniker<IDatumTargetCirclePoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumTargetCirclePoint>(sourceContext);
        }

        public new IDatumTargetCircle Parent
        {
            get { return (IDatumTargetCircle)base.Parent; }
            set
            {
                throw ErrorNotSupported;
            }
        }

        /// <summary>
        /// Returns curve evaluation
        /// </summary>
        public ITrimmedCurveEvaluation Evaluation
        {
            // When the circle yields a trimmed curve that is not the one the evaluation was made
            // on, the evaluation is cloned onto the new curve and stored. If the circle has no
            // trimmed curve, the old evaluation is kept.
            get
            {
                ITrimmedCurve curve;
                if (Parent.TryGetCircleAsTrimmedCurve(out curve) && curveEvaluation.TrimmedCurveOwner != curve)
                    curveEvaluation = curveEvaluation.Clone(curve);
                return curveEvaluation;
            }
        }
        /// <inheritdoc/>
        public ICurve Curve { get { return this.Evaluation.Curve; } }
        /// <inheritdoc/>
        public Point3D Point { get { return this.Evaluation.Point; } }
        /// <inheritdoc/>
        public Direction Tangent { get { return Evaluation.Tangent; } }
        /// <inheritdoc/>
        public Vector Derivative { get { return Evaluation.Derivative; } }
        /// <inheritdoc/>
        public Vector Derivative2 { get { return this.Evaluation.Derivative2; } }
        /// <inheritdoc/>
        public double Curvature { get { return Evaluation.Curvature; } }
        /// <inheritdoc/>
        public ICurveEvaluation Clone(double newParam) { return null; }
        /// <inheritdoc/>
        public double Param { get { return this.Evaluation.Param; } }

        /// <inheritdoc/>
        public void RecordUpdateState(IUpdateState state)
        {
            // Adds the parent circle's update state, so changes to the circle also count as
            // changes to this point.
            base.RecordUpdateState(state);

            IDatumTargetCircle beam = this.Parent;
            if (beam != null)
                state.AddState(beam.UpdateState);
        }

        /// <inheritdoc/>
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IGeometric>(sourceContext); }

        /// <inheritdoc/>
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker { get { return this.GetMoniker<IGeometric>(this.Context); } }

        /// <inheritdoc/>
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IGeometric>(sourceContext); }

        /// <inheritdoc/>
        IMoniker<IGeometric> IGeometric.Moniker { get { return this.GetMoniker<IGeometric>(this.Context); } }

        /// <inheritdoc/>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            // Geometry is always a fresh point geometry at the current position, so this never
            // fails.
            geometry = new PointGeometryCurve(this.Point);
            return true;
        }

        /// <inheritdoc/>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // The cast yields null when the requested geometry type is not the point geometry.
            return this.TryGetGeometry(out IGeometry geometry) ? geometry as TGeometry : default(TGeometry);
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this.TryGetGeometry(out IGeometry geometry) && geometry is TGeometry;
        }

        public bool IsReversed { get { return this.Parent.IsReversed; } }

        public Box GetBoundingBox(Matrix trans)
        {
            // Only untransformed bounds are expected; the box has zero size, at the point.
            Debug.Assert(trans == null);
            return new Box(this.Point);
        }

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.Moniker { get { return this.GetMoniker<ISegmentPoint>(this.Context); } }

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegmentPoint>(sourceContext);
        }

        /// <inheritdoc/>
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        /// <inheritdoc/>
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker { get { return this.GetMoniker<IBoundedGeometric>(this.Context); } }

        /// <inheritdoc/>
        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        /// <inheritdoc/>
        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker { get { return this.GetMoniker<IBoundedGeometric>(this.Context); } }

        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            // Same point geometry as TryGetGeometry, returned as bounded geometry.
            boundedGeometry = new PointGeometryCurve(this.Point);
            return true;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // A single point is its own extreme in every direction, so the directions are ignored.
            extremePoint = this.Point;
            return true;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            extremePoint = this.Point;
            return true;
        }

        /// <summary>
        /// Every point projects onto this point's position.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return this.Point;
        }

        public bool ContainsPoint(Point3D point)
        {
            // Uses Point3D equality with no tolerance parameter.
            return this.Point == point;
        }

        /// <summary>
        /// Color is taken from the parent circle, and the false below means color set here is not
        /// pushed to the circle.
        /// </summary>
        IHasColor IHasLinkedColor.ColorDeterminant { get { return Parent; } }

        bool IHasLinkedColor.SetColorOnDeterminant { get { return false; } }

        /// <summary>
        /// Per-circle store of at most three points, filled in order. Because the array is created
        /// inside the struct on first use, calls must go through a stored, mutable instance for
        /// that allocation to be kept.
        /// </summary>
        public struct DatumTargetCirclePointCache
        {
            private DatumTargetCirclePoint[] datumTargetLinePoints;

            public IDatumTargetCirclePoint GetCurvePoint(IDatumTargetCircle beam, ITrimmedCurveEvaluation curveEval)
            {
                ITrimmedCurve trCurve;
                if (!beam.TryGetCircleAsTrimmedCurve(out trCurve)) return null;

                // Allocated on first request. Slots fill from index 0, and a filled slot is never
                // cleared here.
                if (this.datumTargetLinePoints == null)
                    this.datumTargetLinePoints = new DatumTargetCirclePoint[3];

                int i = 0;
                // Stops at the first empty slot. Existing points are compared by position through
                // their Evaluation, which may re-bind them to the circle's current curve first.
                for (; i < this.datumTargetLinePoints.Length && this.datumTargetLinePoints[i] != null; i++)
                {
                    if (this.datumTargetLinePoints[i].Evaluation.EqualPosition(curveEval))
                        return this.datumTargetLinePoints[i];
                }
                // All three slots are taken and none matched, so no new point is created. For
                // example, with two end points and a mid point cached, a fourth position returns
                // null.
                if (i == this.datumTargetLinePoints.Length)
                    return null;
                // Only end and mid point evaluations are cached. With slots 0 and 1 filled and an
                // unmatched end point requested, i is 2 and the new point goes into slot 2.
                if (!(curveEval is EndPoint || curveEval is MidPoint))
                    return null;

                this.datumTargetLinePoints[i] = new DatumTargetCirclePoint(beam, curveEval);
                return this.datumTargetLinePoints[i];
            }

            /// <inheritdoc/>
            public IDatumTargetCirclePoint[] GetEndPoints(IDatumTargetCircle beam)
            {
                ITrimmedCurve trCurve;
                if (!beam.TryGetCircleAsTrimmedCurve(out trCurve))
                    return EmptyArray<IDatumTargetCirclePoint>.Default;

                // The true and false flags select the two ends of the trimmed curve. Either entry
                // can be null if the cache is already full of other positions.
                return new IDatumTargetCirclePoint[]{
                    GetCurvePoint(beam, new EndPoint(trCurve, true)),
                    GetCurvePoint(beam, new EndPoint(trCurve, false))
                };
            }

            /// <inheritdoc/>
            public IDatumTargetCirclePoint GetMidPoint(IDatumTargetCircle beam)
            {
                ITrimmedCurve trCurve;
                if (!beam.TryGetCircleAsTrimmedCurve(out trCurve)) return null;

                // The mid point is built from the trimmed curve's own MidPoint and is then looked
                // up or added through the cache.
                var mid = MidPoint.GetCurvePoint(trCurve, trCurve.MidPoint);
                if (mid == null) return null;

                return GetCurvePoint(beam, mid);
            }

            /// <inheritdoc/>
            public IDatumTargetCirclePoint[] GetAllPoints(IDatumTargetCircle beam)
            {
                // Returns only the two end points; the mid point is not included.
                return GetEndPoints(beam);
            }
        }
    }
}
