/*
 * Derives point geometry from other model objects: one class yields a chosen intersection of two
 * segments, the other a chosen member of a point pattern. Each instance stores only monikers and
 * an index. Every geometric query (point curve, trimmed curve, projection, reference height,
 * extreme point) resolves the monikers in the given evaluation context and recomputes the point
 * through a private GetPoint method. Those queries return null or false when resolution,
 * intersection or bounds checking fails. Validation, survivor generation and remapping build new
 * instances that keep the same index but use replacement monikers or objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Win32;

using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
    #region SegmentSegmentIntersection
    /// <summary>
    /// Point that is the intersection numbered index in the sorted list of intersections between
    /// two segments. Nothing geometric is cached; each query resolves both monikers and recomputes
    /// the whole intersection list, so the result follows any later change to either segment.
    /// </summary>
    [Serializable]
    public class SegmentSegmentIntersection : DerivedGeometryBase, IDerivedPointGeometry, IDerivedTrimmedCurveGeometry, IDerivedBoundedGeometry
    {
        
        // Member DATA

        private int index;
        /// <summary>
        /// Moniker of the first segment; the intersection order is computed along this segment's
        /// curve, so swapping segment0 and segment1 can select a different point for the same
        /// index.
        /// </summary>
        private IMoniker<ISegment> segment0;
        /// <summary>
        /// Moniker of the second segment; together with segment0 and index it makes up the whole
        /// state compared in EqualData.
        /// </summary>
        private IMoniker<ISegment> segment1;

        // Copy-related methods
        public new IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // MemberwiseClone is a shallow copy, so the clone shares the same moniker references
            // and index; the context and freeze predicate are not consulted.
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the public method above so both
        /// interface views return the same clone.
        /// </summary>
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Returns the same kind of shallow clone as GetFrozenCopy, with the monikers and index
        /// unchanged.
        /// </summary>
        public new IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        /// <summary>
        /// Forwards the ICopyReversible view to the public GetReversedCopy.
        /// </summary>
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        #region Constructors + Helpers

        // Added this helper method to get sorted intersections between a pair of ISegments
        public static bool TryGetSortedIntersections(ISegment segment0, ISegment segment1, out IList<ICurveEvaluation> sortedIntersections)
        {
            // The out list is set to the shared empty list first, so callers get a non-null list
            // even on every failure path below.
            sortedIntersections = EmptyList<ICurveEvaluation>.Default;
            // Deleted or missing segments fail before any curve work is attempted.
            if (segment0 == null || segment0.IsDeleted)
            {
                return false;
            }

            if (segment1 == null || segment1.IsDeleted)
            {
                return false;
            }

            ITrimmedCurve curve0, curve1;
            // Both segments must supply a trimmed curve; thanks to short-circuit evaluation,
            // curve1 is requested only when curve0 succeeded.
            if (!segment0.TryGetTrimmedCurve(out curve0) || !segment1.TryGetTrimmedCurve(out curve1))
            {
                return false;
            }

            // The XOR is true only when exactly one segment is reversed: reversed/not or
            // not/reversed gives true, while both reversed or neither gives false. In the first
            // case the list sorted along curve0 is later flipped.
            bool reversed = PointOnSegment.IsReversed(segment0) ^ PointOnSegment.IsReversed(segment1);

            // Delegates to the curve overload, which does the intersection and sorting.
            return TryGetSortedIntersections(curve0, curve1, reversed, out sortedIntersections);
        }

        // Added this helper method to get sorted intersections between a pair of trimmed curves (i.e. geometry reps of ISegments)
        public static bool TryGetSortedIntersections(ITrimmedCurve trimCurve0, ITrimmedCurve trimCurve1, bool reverse, out IList<ICurveEvaluation> sortedIntersections)
        {
            // Same empty-list default as the segment overload, so a false return always leaves an
            // empty, non-null list.
            sortedIntersections = EmptyList<ICurveEvaluation>.Default;
            // Both trimmed curves are cast to IHasCurve for the intersection call; a trimmed curve
            // that does not implement it throws InvalidCastException here.
            ICollection<ICurveCurveIntPoint> intersections = TrimHelper.IntersectCurves((IHasCurve)trimCurve0, (IHasCurve)trimCurve1);
            // No intersections, or a null collection, is a failure rather than a true result with
            // an empty list.
            if (intersections == null || intersections.Count < 1)
            {
                return false;
            }
            // Create the list of ICurveEvaluations from the Point3D intersections, sorted from the start of the segment.
            // If we were to just use sortedIntersections = intersections (implicit conversion to IList<ICurveEvaluation> from IEnumerable<ICurveEvaluation>)
            // we would get bad behaviour on closed or periodic segments.
            List<ICurveEvaluation> evals = new List<ICurveEvaluation>();
            // Only the First evaluation of each intersection point is kept, so the later sort and
            // indexing refer to parameters on the first curve.
            foreach (ICurveCurveIntPoint intersection in intersections)
            {
                evals.Add(intersection.First);
            }
            // The sorted list replaces the empty default; indexes used by GetIntersection count
            // positions in this order.
            sortedIntersections = SegmentDatumIntersection.SortCurveEvaluations(evals);
            // these intersections are sorted with respect to segment0---check for reverse sorting
            if (reverse)
                sortedIntersections = ListHelper.ReverseList(sortedIntersections);

            return true;
        }

        /// <summary>
        /// Factory that returns null instead of throwing for null segments or a negative index. It
        /// does not check that the index lies within the actual intersection count; that is checked
        /// lazily on every evaluation.
        /// </summary>
        public static SegmentSegmentIntersection TryCreate(ISegment segmentA, ISegment segmentB, int index)
        {
            if (segmentA == null || segmentB == null || index < 0)
            {
                return null;
            }
            else
            {
                return new SegmentSegmentIntersection(segmentA, segmentB, index);
            }
        }

        /// <summary>
        /// Stores the segments' monikers rather than the segments themselves, so the point is
        /// re-resolved against whichever context it is later evaluated in.
        /// </summary>
        public SegmentSegmentIntersection(ISegment segmentA, ISegment segmentB, int index)
        {
            this.segment0 = segmentA.Moniker;
            this.segment1 = segmentB.Moniker;
            this.index = index;
        }

        /// <summary>
        /// Moniker-based constructor used by survivor generation and moniker remapping, where no
        /// resolved segment is at hand; the arguments are stored without null checks.
        /// </summary>
        public SegmentSegmentIntersection(IMoniker<ISegment> segmentMonikerA, IMoniker<ISegment> segmentMonikerB, int index)
        {
            this.segment0 = segmentMonikerA;
            this.segment1 = segmentMonikerB;
            this.index = index;
        }

        /// <summary>
        /// Parameterless constructor left protected, for use by derived types.
        /// </summary>
        protected SegmentSegmentIntersection() { }

        #endregion

        // Helpers

        // Added helper method that retrieves intersections once and is used for all TryGetPoint, TryGetX overrides.
        private bool GetIntersection(IEvalContext context, out ISegment segmentA, out ISegment segmentB, out Point3D intersection)
        {
            // Out parameters are given defaults first so every early return leaves segmentA and
            // segmentB null and the intersection at the origin.
            segmentA = null;
            segmentB = null;
            intersection = Point3D.Origin;

            if (context == null)
            {
                return false;
            }

            if (this.segment0 == null || this.segment1 == null)
            {
                return false;
            }

            if (this.index < 0)
            {
                return false;
            }

            // Resolve the two intersecting curves
            // Use the `Resolve` method on the monikers to resolve the underlying objects as ISegments
            segmentA = this.segment0.Resolve(context);
            // Resolution happens in the supplied context, so the same instance can give different
            // points in different contexts.
            segmentB = this.segment1.Resolve(context);

            if (segmentA == null || segmentB == null)
            {
                return false;
            }

            // Now that we have the relevant ISegments, we need to find the intersection index on the set of intersections.
            // ISegments in OblaLio are represented by geometry reps--i.e. curves. We are going to resolve the ISegments
            // to their respective curves so that we can use the curve intersection methods like TrimHelper.IntersectCurves.
            IList<ICurveEvaluation> sortedIntersections;
            // Intersections are recomputed from scratch on each call; GetPoint, the projection
            // methods and the extreme-point method each trigger this full intersection and sort.
            if (!SegmentSegmentIntersection.TryGetSortedIntersections(segmentA, segmentB, out sortedIntersections))
            {
                return false;
            }

            // Bounds-check the index against the number of intersections found; an index past the last
            // intersection is reported as a failure.
            if (this.index > sortedIntersections.Count - 1)
            {
                // Example: with three sorted intersections the valid indexes are 0, 1 and 2; index
                // 3 gives 3 > 2 and the method returns false.
                return false;
            }

            // At this point, we have everything we need. Getting the Point3D results is as simple as indexing
            // into the list of ICurveEvaluations and retrieving the relevant ICurveEvaluation's point.

            ICurveEvaluation intersectionEval = sortedIntersections[this.index];
            // Only the position is returned; the curve parameter of the evaluation is discarded.
            intersection = intersectionEval.Point;
            return true;
        }

        #region IDerivedObject Interface
        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            // Object-typed entry point that returns the IPointCurve from the public
            // GetDerivedGeometry.
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // Collects the determinants of segment0 followed by those of segment1, so the order of
            // the result follows the field order.
            List<IEvaluation> determinants = new List<IEvaluation>();
            determinants.AddRange(DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.segment0));
            determinants.AddRange(DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.segment1));
            return determinants;
        }

        public bool IsValid(IDocument doc)
        {
            // Unlike IsValidOrGetSurvivors, this uses IsResolvable rather than
            // IsDirectlyResolvable.
            if (segment0 == null || segment1 == null)
                return false;
            return segment0.IsResolvable(doc, null) && segment1.IsResolvable(doc, null);
        }

        public bool IsValidOrGetSurvivors<T>(IDocument doc, out ICollection<T> survivors) where T : class
        {
            if ((this.segment0 == null || this.segment1 == null))
            {
                // A null moniker fails through the shared helper, which supplies the out
                // collection.
                return TryGetHelper.FailedCollection<T>(out survivors);
            }

            bool isValid = true;
            ICollection<IMoniker> seg0Survivors;
            ICollection<IMoniker> seg1Survivors;
            // Each moniker that cannot be resolved directly is replaced by its document survivors;
            // a resolvable one stands as a single-element array of itself, so both sides can be
            // combined the same way below.
            if (!this.segment0.IsDirectlyResolvable(doc))
            {
                isValid = false;
                seg0Survivors = doc.GetSurvivors(this.segment0);
            }
            else
            {
                seg0Survivors = new IMoniker[] { this.segment0 };
            }

            if (!this.segment1.IsDirectlyResolvable(doc))
            {
                isValid = false;
                seg1Survivors = doc.GetSurvivors(this.segment1);
            }
            else
            {
                seg1Survivors = new IMoniker[] { this.segment1 };
            }

            // When both monikers resolve directly, the instance is valid and the survivor
            // collection is empty.
            if (isValid)
            {
                survivors = EmptyCollection<T>.Default;
                return true;
            }
            else
            {
                // Builds every pairing of first-segment survivors with second-segment survivors,
                // all with the same index. Example: two survivors of segment0 and a directly
                // resolvable segment1 give 2 × 1 = 2 candidates; an empty survivor list on either
                // side gives no candidates. The result is still false.
                survivors = new List<T>();
                foreach (IMoniker seg0Survivor in seg0Survivors)
                {
                    foreach (IMoniker seg1Survivor in seg1Survivors)
                    {
                        // Each candidate is cast to T with as, which gives null entries if T is
                        // not a type this class converts to.
                        survivors.Add(new SegmentSegmentIntersection(seg0Survivor.ConvertToTypedMoniker<ISegment>(), seg1Survivor.ConvertToTypedMoniker<ISegment>(), this.index) as T);
                    }

                }
            }
            // Reached only on the invalid branch, so false always comes with the generated
            // survivor list.
            return false;
        }

        #region Overrides of IDerivedPointGeometry

        bool IDerivedPointGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
        {

            {

                // Explicit interface implementation that forwards to the generic method with T
                // fixed to the point interface.
                return this.IsValidOrGetSurvivors<IDerivedPointGeometry>(doc, out survivors);

            }

        }

        #endregion

        #region Overrides of IDerivedTrimmedCurveGeometry

        bool IDerivedTrimmedCurveGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {

            {

                // Same forwarding for the trimmed-curve interface.
                return this.IsValidOrGetSurvivors<IDerivedTrimmedCurveGeometry>(doc, out survivors);

            }

        }

        #endregion

        #endregion

        #region IDependent Interface

        public bool IsDependentOn(IEvaluation eval)
        {
            // Without both monikers the instance depends on nothing.
            if (this.segment0 == null || this.segment1 == null)
            {
                return false;
            }

            // Only ISegment evaluations can be determinants here; any other evaluation type gives
            // false.
            ISegment segmentAttribute = eval as ISegment;
            if (segmentAttribute == null)
            {
                return false;
            }

            // Return the value indicating if the curve attribute is consumed
            return this.segment0.ResolvesTo(segmentAttribute) || this.segment1.ResolvesTo(segmentAttribute);
        }

        #endregion

        #region IDerivedGeometry Interface

        /// <summary>
        /// IGeometry view of the point curve returned by the public GetDerivedGeometry.
        /// </summary>
        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }
        #endregion

        #region Overrides of DerivedGeometryBase

        protected override bool EqualData(IDerivedGeometry other)
        {
            // Equality needs the same concrete type, equal monikers in the same slots and the same
            // index; segments A,B against B,A count as different unless the monikers are equal
            // slot by slot.
            SegmentSegmentIntersection sssiOther = other as SegmentSegmentIntersection;

            return sssiOther != null
                           && object.Equals(segment0, sssiOther.segment0)
                           && object.Equals(segment1, sssiOther.segment1)
                           && index == sssiOther.index;
        }

        // Enables the app to get a point
        private Point3D? GetPoint(IEvalContext context)
        {
            ISegment segmentA, segmentB;
            Point3D intersection;
            // Collapses the three-out-parameter helper into a nullable point, which the rest of
            // the class tests with HasValue.
            if (!GetIntersection(context, out segmentA, out segmentB, out intersection))
            {
                return null;
            }

            return intersection;
        }

        private PointGeometryCurve GetDerivedPointGeometryCurve(IEvalContext context)
        {

            // The point is wrapped in a PointGeometryCurve only when the intersection succeeded;
            // otherwise null propagates to the callers.
            Point3D? point = GetPoint(context);
            if (!point.HasValue)
                return null;

            return new PointGeometryCurve(point.Value);

        }
        #endregion

        #region IDerivedPointGeometry Interface

        // This is the method that is 'used' when we ask for a point.
        public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // forcePaperSpace is not used by this path; the point comes straight from the
            // intersection.
            return this.GetDerivedPointGeometryCurve(context);
        }

        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
        {
            // Returns a fresh instance with the same monikers and index; newPoint and context do
            // not take part.
            return new SegmentSegmentIntersection(this.segment0, this.segment1, this.index);
        }

        #endregion

        #region IDerivedTrimmedCurveGeometry Interface

        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // The point curve is computed before the context check; a null context already makes
            // GetIntersection fail, so both tests lead to the null branch.
            PointGeometryCurve pointCurve = this.GetDerivedPointGeometryCurve(context);
            if (context == null || pointCurve == null)
            {
                return null;
            }
            else
            {
                // Wraps the single-point curve as a trimmed curve, so the intersection can be used
                // wherever a trimmed curve is expected.
                return TrimmedCurve.Create(pointCurve);
            }

        }

        #region IDerivedBoundedGeometry Interface

        // this is the method that gets used when we ask for a projected curve
        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // Bounded geometry is simply the projected trimmed curve.
            return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        // this is the method that gets used when we ask for a projected curve
        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The base GetProjectedGeometry overload receives a delegate that computes the
            // projection; the delegate checks context and plane itself and returns null when
            // either is missing or the point cannot be found.
            return this.GetProjectedGeometry(context, plane, forcePaperSpace, delegate
            {
                if (context == null || plane == null)
                {
                    return null;
                }

                Point3D? intersection = GetPoint(context);
                if (!intersection.HasValue)
                {
                    return null;
                }

                // Projects the intersection point onto the plane and wraps the projected position
                // as a single-point trimmed curve.
                return TrimmedCurve.Create(new PointGeometryCurve(plane.ProjectPoint(intersection.Value).Point));
            });
        }

        #endregion

        #region IHasExtremes Interface

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {

            // Without an intersection the out values become an empty interval and a height of 0.0
            // and the method returns false; otherwise the shared helper derives them from the
            // single point and the plane.
            Point3D? point = GetPoint(context);
            if (!point.HasValue)
            {
                heightRange = Interval.Empty;
                defaultHeight = 0.0;
                return false;
            }
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point.Value, plane, out heightRange, out defaultHeight);

        }
        #endregion

        #endregion

        #region IHasProjectedExtremes Interface

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {

            // A single point has no extent, so it is its own extreme point in every direction and
            // dir1, dir2 and dir3 are not consulted.
            Point3D? intersection = this.GetPoint(context);
            if (!intersection.HasValue)
            {
                // On failure the out point is set to the origin only because it must be assigned;
                // callers should test the return value.
                extremePoint = Point3D.Origin;
                return false;
            }

            extremePoint = intersection.Value;
            return true;
        }

        #endregion

        #region ICopyRemappable Interface

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry _copy;
            // Forwards to the IDerivedGeometry overload and widens the result to IDerivedObject.
            bool res = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out _copy);
            copy = _copy;
            return res;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            // Same guards as GetIntersection, so a copy is not attempted for an instance that
            // could never evaluate.
            if (this.segment0 == null || this.segment1 == null || this.index < 0)
            {
                return false;
            }

            // Segments are resolved in the old context, because the remap delegate maps
            // evaluations from that context.
            ISegment segmentA = this.segment0.Resolve(myOldContext);
            ISegment segmentB = this.segment1.Resolve(myOldContext);
            if (segmentA == null || segmentB == null)
            {
                return false;
            }

            IEvaluation newSegmentAEval = remapDelegate((IEvaluation)segmentA);
            IEvaluation newSegmentBEval = remapDelegate((IEvaluation)segmentB);
            ISegment newSegmentA = newSegmentAEval as ISegment;
            ISegment newSegmentB = newSegmentBEval as ISegment;
            // Both remapped evaluations must still be segments; if either maps to something else,
            // no copy is made.
            if (newSegmentA == null || newSegmentB == null)
            {
                return false;
            }

            // The ISegment constructor takes each new segment's moniker, and the original index is
            // kept.
            copy = new SegmentSegmentIntersection(newSegmentA, newSegmentB, this.index);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry _copy;
            // Forwards to the moniker-remapping overload below.
            bool res = this.TryCreateRemappedCopy(remapDelegate, out _copy);
            copy = _copy;
            return res;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            // segment0 is remapped first; if its result is not an IMoniker<ISegment>, the method
            // returns before segment1 is remapped.
            IMoniker<ISegment> newSegmentMoniker0 = remapDelegate((IMoniker)this.segment0) as IMoniker<ISegment>;
            if (newSegmentMoniker0 == null)
            {
                return false;
            }
            IMoniker<ISegment> newSegmentMoniker1 = remapDelegate((IMoniker)this.segment1) as IMoniker<ISegment>;
            if (newSegmentMoniker1 == null)
            {
                return false;
            }

            // The moniker constructor is used, so the copy never resolves anything during
            // remapping.
            copy = new SegmentSegmentIntersection(newSegmentMoniker0, newSegmentMoniker1, this.index);
            return true;

        }

        #endregion

    }
    #endregion

    #region PointOfPatternPoint
    /// <summary>
    /// Point equal to the position of the member numbered index in a point pattern. Only the
    /// pattern moniker and the position number are stored, so the point follows whatever member
    /// sits at that position when evaluated.
    /// </summary>
    [Serializable]
    public class PointOfPatternPoint : DerivedGeometryBase, IDerivedPointGeometry, IDerivedTrimmedCurveGeometry, IDerivedBoundedGeometry
    {
        
        // Member Data
        private int index;
        /// <summary>
        /// Moniker of the parent pattern; GetPoint resolves it before any other check and does not
        /// test it for null.
        /// </summary>
        private IMoniker<IPointPattern> patternMoniker;

        #region Copy-Related Methods

        #region ICopyReversible Interface

        public new IDerivedGeometry GetReversedCopy()
        {

            // Shallow MemberwiseClone: the copy shares the pattern moniker reference and keeps the
            // index.
            return (IDerivedGeometry)this.MemberwiseClone();



        }



        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {

            // Forwards the ICopyReversible view to the public method.
            return GetReversedCopy();



        }
        #endregion

        #region ICopyFreezeable Interface



        public new IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {

            // Same shallow clone as the reversed copy; context and predicate are not consulted.
            return (IDerivedGeometry)this.MemberwiseClone();



        }



        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {

            // Forwards the ICopyFreezeable view to the public method.
            return GetFrozenCopy(context, freezePredicate);



        }
        #endregion

        #endregion

        #region Constructors + Helpers

        public static PointOfPatternPoint TryCreate(IPointPatternMember patternPoint)
        {
            // Returns null rather than throwing when the member, its parent or the member list is
            // missing.
            if (patternPoint == null)
            {
                return null;
            }
            else
            {
                // Use the Parent property on the pattern member to retrieve the parent pattern
                // from which we can get the index of the pattern point in the pattern
                IPointPattern pattern = patternPoint.Parent;
                if (pattern == null)
                {
                    return null;
                }
                IList<IPointPatternMember> patternPoints = pattern.Members;
                if (patternPoints == null || patternPoints.Count == 0)
                {
                    return null;
                }
                int index = -1;
                // IndexOf returns -1 when the member is not in its parent's list, which the next
                // check turns into a null result.
                index = patternPoints.IndexOf(patternPoint);
                if (index < 0 || index > patternPoints.Count - 1)
                {
                    return null;
                }
                // The stored index is the member's position at creation time; if the pattern's
                // members are reordered later, the instance refers to whichever member then
                // occupies that position.
                return new PointOfPatternPoint(pattern, index);
            }
        }

        public PointOfPatternPoint(IPointPattern pattern, int index)
        {
            // Only the pattern's moniker is kept, not the member object.
            this.patternMoniker = pattern.Moniker;
            this.index = index;
        }

        // made this constructor to support the `CopyAndSetForm` function
        public PointOfPatternPoint(IMoniker<IPointPattern> patternMoniker)
        {
            // The index field keeps its default of 0 until a caller sets it, which every caller
            // shown does with an object initializer.
            this.patternMoniker = patternMoniker;
        }

        /// <summary>
        /// Parameterless constructor left protected, for use by derived types.
        /// </summary>
        protected PointOfPatternPoint()
        {
        }
        #endregion

        #region IDerivedObject Interface

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            // Object-typed entry point that returns the point curve.
            return GetDerivedGeometry(context, forcePaperSpace);
        }
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // The only determinant is the pattern, so a change to any member is seen through the
            // pattern.
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, patternMoniker);
        }

        // This method checks the validity of the point retrieved from the moniker (which is just a possibly unstable reference).
        public bool IsValid(IDocument doc)
        {
            if (patternMoniker == null)
                return false;
            // Resolvability of the pattern moniker alone decides validity; the index is not
            // checked against the member count.
            return patternMoniker.IsResolvable(doc, null);
        }

        public bool IsValidOrGetSurvivors<T>(IDocument doc, out ICollection<T> survivors)
        {
            if (this.patternMoniker == null)
            {
                // A null moniker fails through the shared helper.
                return TryGetHelper.FailedCollection<T>(out survivors);
            }

            if (this.patternMoniker.IsDirectlyResolvable(doc))
            {
                survivors = EmptyCollection<T>.Default;
                return true;
            }
            else
            {
                // Each survivor of the pattern moniker becomes a new instance carrying the same
                // index. Cast<T> throws if T is not a type this class converts to. The result is
                // an array and is returned together with false.
                survivors = doc.GetSurvivors(this.patternMoniker)
                    .Select(survivor => new PointOfPatternPoint(survivor.ConvertToTypedMoniker<IPointPattern>()) { index = this.index })
                    .Cast<T>().ToArray();
                return false;
            }
        }

        #region Overrides of IDerivedPointGeometry

        bool IDerivedPointGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
        {

            {

                // Forwards with T fixed to the point interface.
                return this.IsValidOrGetSurvivors<IDerivedPointGeometry>(doc, out survivors);

            }

        }

        #endregion

        #region Overrides of IDerivedTrimmedCurveGeometry

        bool IDerivedTrimmedCurveGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {

            {

                // Forwards with T fixed to the trimmed-curve interface.
                return this.IsValidOrGetSurvivors<IDerivedTrimmedCurveGeometry>(doc, out survivors);

            }

        }

        #endregion
        #endregion

        #region IDependent Interface

        // This method takes an IEvaluation `eval` as input and determines whether the object
        // of the derived geometry class in question (in this case PointOfPatternPoint) depends on it.
        public bool IsDependentOn(IEvaluation eval)
        {
            // Without a moniker there is nothing to depend on.
            if (this.patternMoniker == null)
            {
                return false;
            }

            // the pattern point must be in a point pattern in order to be dependent on it
            IPointPattern pattern = eval as IPointPattern;
            // Only a pattern can be a determinant, so member or other evaluations give false.
            if (pattern == null)
            {
                return false;
            }

            // return the state of the dependency between the pattern and the underlying object
            return this.patternMoniker.ResolvesTo(pattern);
        }

        #endregion

        #region IDerivedGeometry Interface

        /// <summary>
        /// IGeometry view of the public point-curve method.
        /// </summary>
        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }
        #endregion

        #region Overrides of DerivedGeometryBase

        protected override bool EqualData(IDerivedGeometry other)
        {
            // Equal only for the same concrete type, an equal pattern moniker and the same index.
            PointOfPatternPoint pppOther = other as PointOfPatternPoint;

            return pppOther != null
                && object.Equals(patternMoniker, pppOther.patternMoniker)
                && index == pppOther.index;
        }
        private Point3D? GetPoint(IEvalContext context)
        {
            // Resolved in the supplied context each time; nothing is cached.
            IPointPattern pattern = this.patternMoniker.Resolve(context);
            if (pattern == null)
            {
                return null;
            }
            if (this.index < 0)
            {
                return null;
            }
            IList<IPointPatternMember> patternPoints = pattern.Members;
            if (patternPoints == null || patternPoints.Count == 0)
            {
                return null;
            }
            // Example: a pattern with four members accepts indexes 0 to 3; index 4 gives 4 > 3 and
            // no point.
            if (this.index > patternPoints.Count - 1)
            {
                return null;
            }

            // A null entry in the member list is treated like a missing point.
            IPointPatternMember patternPoint = patternPoints[this.index];
            if (patternPoint == null)
            {
                return null;
            }
            return patternPoint.Position;
        }

        private PointGeometryCurve GetDerivedPointGeometryCurve(IEvalContext context)
        {

            // Null propagates when GetPoint fails; otherwise the position is wrapped as a point
            // curve.
            Point3D? point = GetPoint(context);
            if (!point.HasValue)
                return null;

            return new PointGeometryCurve(point.Value);

        }
        #endregion

        #region IDerivedPointGeometry Interface

        // This is the method that is 'used' when we ask for a point.
        public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // forcePaperSpace is not used; the point is the member's Position.
            return this.GetDerivedPointGeometryCurve(context);
        }
        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
        {
            // The new position is not used; the copy keeps the pattern moniker and the index.
            return new PointOfPatternPoint(this.patternMoniker) { index = this.index };
        }
        #endregion

        #region IDerivedTrimmedCurveGeometry Interface

        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)

        {

            // The point curve is built first; a null context or a missing point both give null.
            PointGeometryCurve pointCurve = this.GetDerivedPointGeometryCurve(context);
            if (context == null || pointCurve == null)
            {
                return null;
            }
            else
            {
                // Wraps the member's position as a single-point trimmed curve.
                return TrimmedCurve.Create(pointCurve);
            }

        }



        #region IDerivedBoundedGeometry Interface

        // this is the method that gets used when we ask for a projected curve

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // Bounded geometry is simply the projected single-point curve.
            return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }



        // this is the method that gets used when we ask for a projected curve
        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The base overload receives a delegate that returns null when context or plane is
            // missing or the point cannot be found; otherwise it projects the position onto the
            // plane.
            return this.GetProjectedGeometry(context, plane, forcePaperSpace, delegate
            {
                if (context == null || plane == null)
                {
                    return null;
                }

                Point3D? point = GetPoint(context);
                if (!point.HasValue)
                {
                    return null;
                }

                return TrimmedCurve.Create(new PointGeometryCurve(plane.ProjectPoint(point.Value).Point));
            });
        }
        #endregion

        #region IHasExtremes Interface

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {

            // Same pattern as the intersection class: an empty interval and 0.0 on failure,
            // otherwise the helper derives both from the point and the plane.
            Point3D? point = GetPoint(context);
            if (!point.HasValue)
            {
                heightRange = Interval.Empty;
                defaultHeight = 0.0;
                return false;
            }
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point.Value, plane, out heightRange, out defaultHeight);

        }
        #endregion

        #endregion
        #region IHasProjectedExtremes Interface
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {

            // The point is its own extreme point for any directions, so the direction arguments
            // are ignored.
            Point3D? point = this.GetPoint(context);
            if (!point.HasValue)
            {
                // The origin is only a placeholder for the out value; the false return is what
                // signals failure.
                extremePoint = Point3D.Origin;
                return false;
            }

            extremePoint = point.Value;
            return true;

        }
        #endregion
        #region ICopyRemappable Interface

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry _copy;
            // Forwards to the IDerivedGeometry overload and widens the result.
            bool res = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out _copy);
            copy = _copy;
            return res;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            if (this.patternMoniker == null || this.index < 0)
            {
                return false;
            }

            // Resolved in the old context, because the remap delegate maps evaluations from that
            // context.
            IPointPattern pattern = this.patternMoniker.Resolve(myOldContext);
            if (pattern == null)
            {
                return false;
            }
            // The pattern itself is remapped, not the member, and the index is carried over
            // unchanged.
            IEvaluation newParentEval = remapDelegate(pattern);
            IPointPattern newPattern = newParentEval as IPointPattern;
            if (newPattern == null)
            {
                return false;
            }

            // The pattern constructor stores the new pattern's moniker.
            copy = new PointOfPatternPoint(newPattern, this.index);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry _copy;
            // Forwards to the moniker-remapping overload.
            bool res = this.TryCreateRemappedCopy(remapDelegate, out _copy);
            copy = _copy;
            return res;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            // A remap result that is not an IMoniker<IPointPattern>, including null, means no copy
            // is made.
            IMoniker<IPointPattern> newParentMoniker = remapDelegate(this.patternMoniker) as IMoniker<IPointPattern>;
            if (newParentMoniker == null)
            {
                return false;
            }

            // The moniker-only constructor is used here, and the index is carried over.
            copy = new PointOfPatternPoint(newParentMoniker) { index = this.index };
            return true;

        }
        #endregion
    }
    #endregion
}
