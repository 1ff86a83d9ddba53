/*
 * Represents a derived point fixed on a segment by a moniker to the segment and a proportion along
 * its trimmed curve, so the point follows the segment as it changes. Constructors that take a live
 * segment store the proportion complemented when the segment is reversed, and GetTrimmedCurve
 * complements it again at evaluation time. Callers therefore always work with proportions relative
 * to the segment's current direction. GetPoint, built on GetTrimmedCurve, feeds the point,
 * projection, height and extreme-point queries. Tangent queries branch on CreatedInVersion so that
 * older content keeps its former results, and remap and survivor copies carry the stored
 * proportion across unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;


namespace OblaLio
{
    [Serializable]
    public class PointOnSegment : DerivedGeometryBase, IDerivedPointOnSegmentGeometry
    {
        /// <summary>
        /// Stored relative to the segment's original direction: when built from a reversed segment,
        /// this holds 1 minus the caller's value, so 0.25 is stored as 0.75.
        /// </summary>
        private readonly double proportion;
        private readonly IMoniker<ISegment> segmentMoniker;
        /// <summary>
        /// Resolves the moniker in context; the moniker must be non-null.
        /// </summary>
        public ISegment GetSegment(IEvalContext context)
        {
            return this.segmentMoniker.Resolve(context);
        }

        /// <summary>
        /// Shallow copy; context and freezePredicate are unused, so the copy still resolves the
        /// segment from whatever context it is given.
        /// </summary>
        public new IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry) this.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Shallow copy with the same proportion and moniker; the stored proportion is not
        /// complemented.
        /// </summary>
        public new IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry) this.MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        /// <summary>
        /// Only checks that evaluation is an ISegment; null yields false.
        /// </summary>
        public static bool IsValid(IEvaluation evaluation)
        {
            ISegment segment = evaluation as ISegment;
            return segment != null;
        }

        /// <summary>
        /// Builds a point only for end point or mid point evaluations, turning their curve
        /// parameter into a proportion of the parent's trimmed-curve interval. Any exception thrown
        /// while doing so is swallowed, and that case, like every other unmatched case, gives null,
        /// which lets PointOnEdge.TryCreate fall back to an edge point.
        /// </summary>
        public static IDerivedPointOnSegmentGeometry TryCreateForSegmentNode(ISegmentPoint segPoint)
        {
            if (segPoint == null)
            {
                return null;
            }
            ITrimmedCurveEvaluation eval = segPoint.Evaluation;
            
            if (eval is EndPoint || eval is MidPoint)
            {
                try
                {
                    ITrimmedCurve trimCurve;
                    if (segPoint.Parent.TryGetTrimmedCurve(out trimCurve))
                    {
                        double proportion = trimCurve.Interval.GetProportion(eval.Param);
                        // The public constructor complements this proportion when the parent
                        // segment is reversed.
                        return new PointOnSegment(segPoint.Parent, proportion);
                    }
                }
                catch (Exception)
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Takes the proportion of the point's projection onto the segment's trimmed curve; returns
        /// null when the segment is null, has no trimmed curve, or the projection fails.
        /// </summary>
        public static PointOnSegment TryCreate(ISegment segment, Point3D point)
        {
            double proportion = 0.0;
            if (segment == null)
            {
                return null;
            }
            
            ITrimmedCurve trimCurve;
            if (!segment.TryGetTrimmedCurve(out trimCurve))
            {
                return null;
            }
            
            if (TryGetProportion(trimCurve, point, out proportion))
            {
                return TryCreate(segment, proportion);
            }
            return null;
        }
        
        /// <summary>
        /// Yields a proportion of the trimmed interval. A zero-span interval gives 0, and when the
        /// trim itself is periodic the projected parameter is converted directly. Otherwise, on a
        /// periodic parameterization the parameter is first brought into the period around
        /// range[0.5], and it is then clamped to the interval, so points beyond an end snap to that
        /// end. With range [2, 6], a projected parameter of 7 becomes 6 and a parameter of 1
        /// becomes 2 before conversion.
        /// </summary>
        public static bool TryGetProportion(ITrimmedCurve trimCurve, Point3D point, out double proportion)
        {
            proportion = 0.0;
            if (trimCurve == null)
            {
                return false;
            }

            ICurveEvaluation curveEval = trimCurve.ProjectPointToCurve(point);
            if (curveEval == null)
            {
                return false;
            }

            if (trimCurve.Interval.Span == 0)
            {
                proportion = 0.0;
            }
            else if (TrimmedCurve.IsPeriodic(trimCurve))
            {
                proportion = trimCurve.Interval.GetProportion(curveEval.Param);
            }
            else
            {
                Interval range = trimCurve.Interval;
                double param = curveEval.Param;
                
                if (trimCurve.Parameterization.IsPeriodic)
                {
                    param = trimCurve.Parameterization.ClampAround(param, range[0.5]);
                }

                if (!trimCurve.Interval.Contains(param))
                {
                    if (param < range.Low)
                    {
                        param = range.Low;
                    }
                    else if (param > range.High)
                    {
                        param = range.High;
                    }
                }
                proportion = range.GetProportion(param);
            }
            return true;
        }

        /// <summary>
        /// Requires the segment to yield a trimmed curve even though the curve is not kept;
        /// proportion goes to the constructor, which complements it for reversed segments.
        /// </summary>
        public static PointOnSegment TryCreate(ISegment segment, double proportion)
        {
            if (segment == null)
            {
                return null;
            }
            
            ITrimmedCurve trimCurve;
            if (!segment.TryGetTrimmedCurve(out trimCurve))
            {
                return null;
            }

            return new PointOnSegment(segment, proportion);
        }

        /// <summary>
        /// segment must be non-null. This complement pairs with the second complement in
        /// GetTrimmedCurve, so on a reversed segment the point evaluates at the caller's
        /// proportion.
        /// </summary>
        public PointOnSegment(ISegment segment, double proportion)
        {
            this.segmentMoniker = segment.Moniker;

            if (IsReversed(segment))
            {
                this.proportion = 1 - proportion;
            }
            else
            {
                this.proportion = proportion;
            }
        }

        /// <summary>
        /// Copies both fields; other must be non-null here, unlike in PointOnEdge's copy
        /// constructor.
        /// </summary>
        public PointOnSegment(PointOnSegment other)
            : base(other)
        {
            this.proportion = other.proportion;
            this.segmentMoniker = other.segmentMoniker;
        }

        /// <summary>
        /// Used by survivor and remap copies to bind to another segment while keeping the stored
        /// proportion; a null moniker keeps other's moniker.
        /// </summary>
        protected PointOnSegment(PointOnSegment other, IMoniker<ISegment> segmentMoniker)
            : this(other)
        {
            if (segmentMoniker != null)
            {
                this.segmentMoniker = segmentMoniker;
            }
        }

        /// <summary>
        /// Stores proportion exactly as given, without the reversal complement that the
        /// segment-based constructor applies.
        /// </summary>
        protected PointOnSegment(IMoniker<ISegment> segmentMoniker, double proportion)
        {
            this.segmentMoniker = segmentMoniker;
            this.proportion = proportion;
        }

        protected PointOnSegment()
            : base()
        {
        }

        /// <summary>
        /// Reads IsReversed through IGeometric; a null segment or any exception, including a failed
        /// cast when seg is not IGeometric, gives false.
        /// </summary>
        public static bool IsReversed(ISegment seg)
        {
            try
            {
                if (seg == null)
                {
                    return false;
                }
                return ((IGeometric)seg).IsReversed;
            }
            catch (Exception)
            {
				return false;
            }
        }

        private bool GetTrimmedCurve(IEvalContext context, 
            out ISegment segment,
            out ITrimmedCurve trimCurve,
            out double effectiveProportion)
        {
            // Set before any check, so the out value holds the stored proportion on every failing
            // path.
            effectiveProportion = this.proportion;
            segment = null;
            trimCurve = null;
            if (context == null)
            {
                return false;
            }
            if (this.segmentMoniker == null)
            {
                return false;
            }
            // Fails for a null context, a null moniker, an unresolved segment or a missing trimmed
            // curve; segment and trimCurve may be partly filled when a later step fails.
            segment = segmentMoniker.Resolve(context);
            if (segment == null)
            {
                return false;
            }

            if (!segment.TryGetTrimmedCurve(out trimCurve))
            {
                return false;
            }

            if (IsReversed(segment))
            {
                // The proportion (snap) is with respect to the original segment direction
                effectiveProportion = 1 - this.proportion;
            }
            return true;
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // The single determinant is whatever the segment moniker resolves to in context.
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.segmentMoniker);
        }

        public bool IsValid(IDocument doc)
        {
            if (this.segmentMoniker == null)
            {
                return false;
            }

            return this.segmentMoniker.IsResolvable(doc, null);
        }

        /// <summary>
        /// Returns true with an empty collection when the moniker resolves directly. Otherwise it
        /// returns false with one PointOnSegment per document survivor, each keeping this
        /// instance's proportion. T must be a type that PointOnSegment converts to, or Cast throws
        /// when the array is built.
        /// </summary>
        public bool IsValidOrGetSurvivors<T>(IDocument doc, out ICollection<T> survivors)
        {
            if (segmentMoniker == null)
            {
                return TryGetHelper.FailedCollection(out survivors);
            }

            if (segmentMoniker.IsDirectlyResolvable(doc, null))
            {
                survivors = OblaLio.Collections.EmptyCollection<T>.Default;
                return true;
            }
            else
            {
                survivors = doc.GetSurvivors(segmentMoniker).Select(survivor => new PointOnSegment(this, survivor.ConvertToTypedMoniker<ISegment>())).Cast<T>().ToArray();
                return false;
            }
        }

        /// <summary>
        /// Both explicit interface versions reuse the generic method with their own element type.
        /// </summary>
        bool IDerivedPointGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
        {
            return IsValidOrGetSurvivors(doc, out survivors);
        }

        bool IDerivedTrimmedCurveGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            return IsValidOrGetSurvivors(doc, out survivors);
        }

        /// <summary>
        /// True only when eval is a segment that the moniker resolves to; a null moniker or a
        /// non-segment evaluation gives false.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            if (this.segmentMoniker == null)
            {
                return false;
            }
            ISegment segment = eval as ISegment;
            if (segment == null)
            {
                return false;
            }
            return this.segmentMoniker.ResolvesTo(segment);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            PointOnSegment otherSegment = other as PointOnSegment;
            if (otherSegment == null)
            {
                return false;
            }

            // Monikers compare through object.Equals, so two null monikers match, and proportions
            // compare with Accuracy.EqualDoubles rather than exact equality.
            return object.Equals(this.segmentMoniker, otherSegment.segmentMoniker)
                && Accuracy.EqualDoubles(this.proportion, otherSegment.proportion);
        }

        /// <summary>
        /// Null when GetTrimmedCurve fails; otherwise the curve is evaluated at the effective,
        /// direction-corrected proportion.
        /// </summary>
        private Point3D? GetPoint(IEvalContext context)
        {
            ISegment segment;
            ITrimmedCurve trimCurve;
            double proportion;
            
            if (!GetTrimmedCurve(context, out segment, out trimCurve, out proportion))
            {
                return null;
            }

            return trimCurve.EvalProportion(proportion).Point;
        }

        private PointGeometryCurve GetDerivedPointGeometryCurve(IEvalContext context)
        {
            Point3D? point = GetPoint(context);
            
            if (point == null)
            {
                return null;
            }
            
            return new PointGeometryCurve(point.Value);
        }

        public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedPointGeometryCurve(context);
        }

        /// <summary>
        /// Projects newPoint onto the resolved segment to build a new PointOnSegment, so it returns
        /// null when resolution or projection fails, whereas PointOnEdge returns itself.
        /// </summary>
        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
        {
            return TryCreate(this.segmentMoniker.Resolve(context), newPoint);
        }

        public bool TryGetTangent(IEvalContext context, bool forcePaperSpace, out Direction tangent)
        {
            ITrimmedCurve trimCurve;
            ISegment segment;
            return this.TryGetTangent(context, out tangent, out trimCurve, out segment);
        }

        /// <summary>
        /// Content older than v102 evaluates at the stored proportion, not the effective one, and
        /// negates the tangent for reversed segments. From v102 the effective proportion is used,
        /// and negation applies only from v162. On a reversed segment with stored 0.75, old content
        /// takes the tangent at 0.75 and flips it, content from v102 up to v162 takes it at 0.25
        /// unflipped, and later content takes it at 0.25 flipped.
        /// </summary>
        private bool TryGetTangent(IEvalContext context, out Direction tangent, out ITrimmedCurve trimCurve, out ISegment segment)
        {
            double proportion;
            if (!this.GetTrimmedCurve(context, out segment, out trimCurve, out proportion))
            {
                tangent = Direction.Zero;
                return false;
            }
            if (CreatedInVersion < ContentVersion.v102)
            {
                // For backward compatibility with old era of collapsed dims built on a segment pointing backward
                tangent = trimCurve.EvalProportion(this.proportion).Tangent;
                
                if (IsReversed(segment))
                {
                    tangent = -tangent;
                }
            }
            else
            {
                // In addition to not having the 0.9 version hack, in later era, negate the tangent when
                // the segment is reversed so that it points properly forward
                tangent = trimCurve.EvalProportion(proportion).Tangent;
                if (CreatedInVersion >= ContentVersion.v162 && IsReversed(segment))
                {
                    tangent = -tangent;
                }
            }
            return !tangent.IsZero;
        }

        /// <summary>
        /// Removes the plane-normal component of the tangent. When nothing is left, it projects the
        /// whole trimmed curve and uses the resulting line's direction, negated only for reversed
        /// segments in content older than v102. A null plane, a failed tangent or a projection that
        /// is not a line gives false with a zero direction.
        /// </summary>
        public bool TryGetProjectedTangent(IEvalContext context, bool forcePaperSpace, IPlane plane, out Direction projectedTangent)
        {
            projectedTangent = Direction.Zero;
            if (plane == null)
            {
                return false;
            }
            Direction tangent = Direction.Zero;
            ITrimmedCurve trimCurve;
            ISegment segment;
            if (TryGetTangent(context, out tangent, out trimCurve, out segment) && !tangent.IsZero)
            {
                Direction projTangent = tangent.RemoveComponent(plane.DirZ);
                if (projTangent.IsZero)
                {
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
                    if (CreatedInVersion < ContentVersion.v102)
                    {
                        // For backward compatibility with old era of collapsed dims built on a segment pointing backward
                        if (IsReversed(segment))
                        {
                            projectedTangent = -projectedTangent;
                        }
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

        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // A null context or an unresolvable point gives null; otherwise the point is wrapped
            // as a degenerate trimmed curve.
            if (context == null)
            {
                return null;
            }

            PointGeometryCurve curve = GetDerivedPointGeometryCurve(context);
            
            if (curve == null)
            {
                return null;
            }
            
            return TrimmedCurve.Create(curve);
        }

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The builder passed to the base overload projects the point onto plane and returns
            // null for a null context, plane or point; implicitSplineProjections is not forwarded.
            return GetProjectedGeometry(context, plane, forcePaperSpace, () =>
            {
                if (context == null || plane == null)
                {
                    return null;
                }

                Point3D? point = GetPoint(context);
                
                if (point == null)
                {
                    return null;
                }

                return TrimmedCurve.Create(new PointGeometryCurve(plane.ProjectPoint(point.Value).Point));
            });
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            // On failure both out values are still assigned: an empty interval and zero height.
            Point3D? point = GetPoint(context);

            if (point == null)
            {
                heightRange = Interval.Empty;
                defaultHeight = 0;
                return false;
            }

            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point.Value, plane, out heightRange, out defaultHeight);
        }

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace,
            Direction dir1,
            Direction dir2,
            Direction dir3, out Point3D extremePoint)
        {
            // The directions are ignored because a single point is the extreme in any direction;
            // on failure extremePoint is Point3D.Origin.
            Point3D? point = GetPoint(context);

            if (point == null)
            {
                extremePoint = Point3D.Origin;
                return false;
            }

            extremePoint = point.Value;
            return true;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry remappedCopy;
            bool success = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out remappedCopy);
            copy = remappedCopy;
            return success;
        }

        /// <summary>
        /// Resolves the segment in the old context, remaps it, and takes its moniker in the new
        /// context. Fails with a null copy when the moniker is null, when the segment does not
        /// resolve, or when the result is not an ISegment.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            if (this.segmentMoniker == null)
            {
                return false;
            }

            ISegment segment = this.segmentMoniker.Resolve(myOldContext);
            if (segment == null)
            {
                return false;
            }
            ISegment remappedSegment = remapDelegate(segment) as ISegment;
            if (remappedSegment == null) 
            {
                return false;
            }

            IMoniker<ISegment> newMoniker = remappedSegment.GetTargetMoniker(myNewContext);
            // NB: We can just copy the proportion straight across because
            // we already took reversedness into account when creating the
            // point by complementing the snap.
            
            copy = new PointOnSegment(this, newMoniker);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry remappedCopy;
            bool success = this.TryCreateRemappedCopy(remapDelegate, out remappedCopy);
            copy = remappedCopy;
            return success;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            // Remaps the moniker itself; a null result or one that is not an IMoniker<ISegment>
            // gives false with a null copy.
            IMoniker<ISegment> remappedMoniker = remapDelegate(this.segmentMoniker) as IMoniker<ISegment>;
            if (remappedMoniker == null)
            {
                return false;
            }

            copy = new PointOnSegment(this, remappedMoniker);
            return true;
        }
    }
}
