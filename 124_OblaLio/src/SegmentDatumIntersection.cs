/*
 * Defines a point that is the index-th place, counting along a segment, where that segment's
 * trimmed curve crosses a datum's plane. It stores only the two monikers and the index. Each query
 * resolves both monikers, intersects the plane with the curve, sorts the hits by curve parameter,
 * and reverses the order for a reversed segment before picking the entry at the index. The static
 * helpers that produce this ordering are public, so code that chooses an index must use the same
 * sort to stay consistent. Copy, remap and survivor operations rebuild instances from monikers and
 * keep the index unchanged, so the point is always recomputed rather than stored.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    public class SegmentDatumIntersection : DerivedGeometryBase, IDerivedPointGeometry, ICopyRemappable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, IHasExtremes, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes
    {
        /// <summary>
        /// Zero-based position in the sorted, possibly reversed, intersection list; a negative
        /// value makes every lookup fail.
        /// </summary>
        private int index;
        private IMoniker<ISegment> segmentMoniker;
        private IMoniker<IDatum> datumMoniker;

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Shallow clone sharing both monikers; the context and predicate are not used.
            return (IDerivedGeometry)MemberwiseClone();
        }
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        public IDerivedGeometry GetReversedCopy()
        {
            // reversing a point match doesn't change it, so return a copy
            return (IDerivedGeometry)MemberwiseClone();
        }
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        public static IList<ICurveEvaluation> SortCurveEvaluations(IList<ICurveEvaluation> input)
        {
            // Null or empty input yields the shared empty list rather than a new one.
            if (input == null || input.Count < 1)
            {
                return EmptyList<ICurveEvaluation>.Default;
            }

            // Sorts a copy, so the caller's list is never reordered.
            List<ICurveEvaluation> sorted = new List<ICurveEvaluation>(input);
            sorted.Sort(new Comparison<ICurveEvaluation>(
                delegate (ICurveEvaluation a, ICurveEvaluation b)
                {
                    // Ascending by curve parameter, e.g. hits at 0.7, 0.2, 0.5 come out as 0.2,
                    // 0.5, 0.7; List.Sort is not stable, so hits with equal parameters may come
                    // out in any order.
                    return a.Param < b.Param ? -1 : a.Param > b.Param ? 1 : 0;
                }
            ));

            return sorted;
        }

        public static bool TryGetSortedIntersections(ISegment segment, IDatum datum,
            out IList<ICurveEvaluation> sortedIntersections)
        {
            sortedIntersections = EmptyList<ICurveEvaluation>.Default;

            // Deleted inputs fail here, and the result stays the shared empty list.
            if (segment == null || segment.IsDeleted)
            {
                return false;
            }
            if (datum == null || datum.IsDeleted)
            {
                return false;
            }

            ITrimmedCurve trimCurve;
            if (!segment.TryGetTrimmedCurve(out trimCurve))
            {
                return false;
            }

            // The second overload uses datum.Plane without checking it, so the null check has to
            // happen before delegating.
            if (datum.Plane == null)
            {
                return false;
            }

            // Reversal is decided from the segment, so index 0 refers to the first hit in the
            // segment's own direction.
            bool reversed = PointOnSegment.IsReversed(segment);

            return TryGetSortedIntersections(trimCurve, datum, reversed, out sortedIntersections);
        }

        /// <summary>
        /// Preconditions: datum and datum.Plane are not null. Returns false with an empty list when
        /// the plane misses the curve.
        /// </summary>
        public static bool TryGetSortedIntersections(ITrimmedCurve trimCurve, IDatum datum, bool isReversed,
            out IList<ICurveEvaluation> sortedIntersections)
        {
            sortedIntersections = EmptyList<ICurveEvaluation>.Default;

            // cut it with the plane
            ICollection<ISurfaceCurveIntPoint> intPoints = Modeler.DefaultModeler.Modeler.Intersect(datum.Plane, trimCurve);
            if (intPoints == null || intPoints.Count < 1)
            {
                return false;
            }

            List<ICurveEvaluation> intList = new List<ICurveEvaluation>();
            foreach (ISurfaceCurveIntPoint point in intPoints)
            {
                // Second is the curve-side evaluation of each hit; its Param drives the sort and
                // its Point becomes the result.
                intList.Add(point.Second);
            }

            // sort the curve evaluations
            sortedIntersections = SortCurveEvaluations(intList);

            // reverse the list, if that makes sense
            if (isReversed)
            {
                // With isReversed, sorted 0.2, 0.5, 0.7 becomes 0.7, 0.5, 0.2, so index 0 picks
                // the hit at 0.7.
                sortedIntersections = ListHelper.ReverseList(sortedIntersections);
            }

            return true;
        }

        public static SegmentDatumIntersection TryCreate(ISegment segment, IDatum datum, int index)
        {
            // The public constructors dereference segment and datum directly, so this is the entry
            // point that returns null for null inputs or a negative index.
            if (segment == null || datum == null || index < 0)
            {
                return null;
            }

            return new SegmentDatumIntersection(segment, datum, index);
        }

        public SegmentDatumIntersection(ISegment segment, IDatum datum, int index)
        {
            segmentMoniker = segment.Moniker;
            datumMoniker = datum.Moniker;
            this.index = index;
        }
        public SegmentDatumIntersection(IMoniker<ISegment> segmentMoniker, IMoniker<IDatum> datumMoniker, int index)
        {
            this.segmentMoniker = segmentMoniker;
            this.datumMoniker = datumMoniker;
            this.index = index;
        }

        protected SegmentDatumIntersection()
        {
        }

        /// <summary>
        /// Out values are set to defaults first so every failure path leaves them defined;
        /// intersection is the origin on failure.
        /// </summary>
        private bool GetIntersection(IEvalContext context, out ISegment segment, out ITrimmedCurve trimCurve,
            out IDatum datum, out Point3D intersection)
        {
            segment = null;
            datum = null;
            trimCurve = null;
            intersection = Point3D.Origin;

            if (context == null)
            {
                return false;
            }
            if (segmentMoniker == null)
            {
                return false;
            }
            if (datumMoniker == null)
            {
                return false;
            }
            if (index < 0)
            {
                return false;
            }

            segment = segmentMoniker.Resolve(context);
            datum = datumMoniker.Resolve(context);
            if (segment == null || datum == null)
            {
                return false;
            }

            // trimCurve is returned to the caller from here, while the intersections are
            // recomputed from the segment by TryGetSortedIntersections, which also rejects deleted
            // inputs and a null plane.
            if (!segment.TryGetTrimmedCurve(out trimCurve))
            {
                return false;
            }

            IList<ICurveEvaluation> sortedIntersections;
            if (!TryGetSortedIntersections(segment, datum, out sortedIntersections))
            {
                return false;
            }
            // With two hits, indices 0 and 1 succeed and index 2 fails here, since 2 > 2 - 1.
            if (index > sortedIntersections.Count - 1)
            {
                return false;
            }

            ICurveEvaluation ceval = sortedIntersections[index];

            intersection = ceval.Point;

            return true;
        }

        #region IDerivedObject Members

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        #endregion

        #region IHasDeterminants Members

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            List<IEvaluation> eval = new List<IEvaluation>();

            // Segment determinants come first, then the datum's.
            eval.AddRange(DerivedGeometryHelper.CreateSingleDeterminantCollection(context, segmentMoniker));
            eval.AddRange(DerivedGeometryHelper.CreateSingleDeterminantCollection(context, datumMoniker));

            return eval;
        }

        #endregion

        #region ICheckIsValid Members

        public bool IsValid(IDocument doc)
        {
            if (segmentMoniker == null || datumMoniker == null)
            {
                return false;
            }

            // Both monikers must resolve for the point to be valid.
            return segmentMoniker.IsResolvable(doc, null) && datumMoniker.IsResolvable(doc, null);
        }

        public bool IsValidOrGetSurvivors<T>(IDocument doc, out ICollection<T> survivors) where T : class
        {
            if (datumMoniker == null || segmentMoniker == null)
            {
                return TryGetHelper.FailedCollection(out survivors);
            }

            bool datumValid = true;
            ICollection<IMoniker> datumSurvivorCollection;
            // A directly resolvable moniker serves as its own only survivor; otherwise the
            // document supplies the monikers that replaced it.
            if (!datumMoniker.IsDirectlyResolvable(doc, null))
            {
                datumValid = false;
                datumSurvivorCollection = doc.GetSurvivors(datumMoniker);
            }
            else
            {
                datumSurvivorCollection = new IMoniker[] { datumMoniker };
            }

            bool segmentValid = true;
            ICollection<IMoniker> segmentSurvivorCollection;
            if (!segmentMoniker.IsDirectlyResolvable(doc, null))
            {
                segmentValid = false;
                segmentSurvivorCollection = doc.GetSurvivors(segmentMoniker);
            }
            else
            {
                segmentSurvivorCollection = new IMoniker[] { segmentMoniker };
            }
            // Nothing needs replacing, so the survivor set is empty and the result is true.
            if (segmentValid && datumValid)
            {
                survivors = OblaLio.Collections.EmptyCollection<T>.Default;
                return true;
            }

            survivors = new List<T>();
            // Builds one candidate per datum survivor and segment survivor pair, each with the
            // same index; e.g. a datum with two survivors and a valid segment gives two
            // candidates. The method then returns false because at least one input was not
            // directly resolvable.
            foreach (IMoniker datumSurvivor in datumSurvivorCollection)
            {
                foreach (IMoniker segmentSurvivor in segmentSurvivorCollection)
                {
                    survivors.Add((object)new SegmentDatumIntersection(segmentSurvivor.ConvertToTypedMoniker<ISegment>(), datumSurvivor.ConvertToTypedMoniker<IDatum>(), index) as T);
                }
            }
            return false;
        }

        bool IDerivedPointGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
        {
            return IsValidOrGetSurvivors<IDerivedPointGeometry>(doc, out survivors);
        }

        #endregion

        #region IDerivedGeometry Members

        public bool IsDependentOn(IEvaluation eval)
        {
            if (segmentMoniker == null || datumMoniker == null)
            {
                return false;
            }

            bool isDependentOn = false;
            // An evaluation is tested as a segment first; the datum test runs only if that did not
            // already match.
            ISegment segment = eval as ISegment;
            if (segment != null)
            {
                isDependentOn = segmentMoniker.ResolvesTo(segment);
            }

            IDatum datum = eval as IDatum;
            if (datum != null && !isDependentOn)
            {
                isDependentOn = datumMoniker.ResolvesTo(datum);
            }

            return isDependentOn;
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            SegmentDatumIntersection otherCurve = other as SegmentDatumIntersection;
            if (otherCurve == null)
            {
                return false;
            }

            // Equal only when both monikers and the index match; the index matters because one
            // segment and datum pair can have several crossings.
            bool same = object.Equals(segmentMoniker, otherCurve.segmentMoniker) &&
                        object.Equals(datumMoniker, otherCurve.datumMoniker) &&
                        index == otherCurve.index;

            return same;
        }

        #endregion

        private Point3D? GetPoint(IEvalContext context)
        {
            ISegment segment;
            IDatum datum;
            ITrimmedCurve trimCurve;
            Point3D intersection;
            // Null means the point cannot be computed in this context, for any of the reasons
            // GetIntersection rejects.
            if (!GetIntersection(context, out segment, out trimCurve, out datum, out intersection))
            {
                return null;
            }

            return intersection;
        }

        private PointGeometryCurve GetDerivedPointGeometryCurve(IEvalContext context)
        {
            Point3D? intersection = GetPoint(context);
            if (intersection == null)
            {
                return null;
            }

            return new PointGeometryCurve(intersection.Value);
        }

        public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedPointGeometryCurve(context);
        }

        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
        {
            // The point stays derived from its inputs: newPoint and context are not used, and the
            // copy has the same monikers and index.
            return new SegmentDatumIntersection(segmentMoniker, datumMoniker, index);
        }

        #region ICopyRemappable<IDerivedObject> Members

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry geo;
            bool success = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geo);
            copy = geo;
            return success;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (segmentMoniker == null || datumMoniker == null || index < 0)
            {
                return false;
            }

            // The inputs are resolved in the old context and mapped by the delegate; the copy
            // takes the mapped objects' own monikers, and the index is kept without checking that
            // it still selects a crossing.
            ISegment segment = segmentMoniker.Resolve(myOldContext);
            IDatum datum = datumMoniker.Resolve(myOldContext);
            if (segment == null || datum == null)
            {
                return false;
            }

            IEvaluation segRemapEval = remapDelegate(segment);
            IEvaluation datumRemapEval = remapDelegate(datum);
            ISegment segRemap = segRemapEval as ISegment;
            IDatum datumRemap = datumRemapEval as IDatum;
            if (segRemap == null || datumRemap == null)
            {
                return false;
            }

            copy = new SegmentDatumIntersection(segRemap, datumRemap, index);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry geo;
            bool success = TryCreateRemappedCopy(remapDelegate, out geo);
            copy = geo;
            return success;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            // Both monikers must map to correctly typed monikers, or no copy is made.
            IMoniker<ISegment> segmentRemap = remapDelegate(segmentMoniker) as IMoniker<ISegment>;
            if (segmentRemap == null)
            {
                return false;
            }
            IMoniker<IDatum> datumRemap = remapDelegate(datumMoniker) as IMoniker<IDatum>;
            if (datumRemap == null)
            {
                return false;
            }

            copy = new SegmentDatumIntersection(segmentRemap, datumRemap, index);
            return true;
        }

        #endregion

        #region IDerivedTrimmedCurve Members

        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            PointGeometryCurve curve = GetDerivedPointGeometryCurve(context);
            if (curve == null)
            {
                return null;
            }

            // The point curve is wrapped as a trimmed curve, giving a single-point curve.
            return TrimmedCurve.Create(curve);
        }

        bool IDerivedTrimmedCurveGeometry.IsValidOrGetSurvivors(IDocument doc,
            out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            return IsValidOrGetSurvivors(doc, out survivors);
        }

        #endregion

        #region IDerivedProjectedTrimmedCurve Members

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections,
            bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections,
            bool forcePaperSpace)
        {
            // The delegate passed to the inherited overload returns null when the context or plane
            // is missing or the point cannot be computed; otherwise it projects the point onto the
            // plane and wraps it as a single-point trimmed curve. implicitSplineProjections is not
            // used.
            return GetProjectedGeometry(context, plane, forcePaperSpace, delegate
            {
                if (context == null || plane == null)
                {
                    return null;
                }

                Point3D? intersection = GetPoint(context);
                if (intersection == null)
                {
                    return null;
                }

                return TrimmedCurve.Create(new PointGeometryCurve(plane.ProjectPoint(intersection.Value).Point));
            });
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane,
            bool forcePaperSpace,
            out Interval heightRange, out double defaultHeight)
        {
            Point3D? intersection = GetPoint(context);
            if (intersection == null)
            {
                // On failure the outputs are an empty interval and zero.
                heightRange = Interval.Empty;
                defaultHeight = 0;
                return false;
            }

            // The height comes from the intersection point and the plane alone, through the shared
            // default helper.
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(intersection.Value, plane,
                out heightRange, out defaultHeight);
        }

        #endregion

        #region IHasExtremes implementation

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2,
            Direction dir3, out Point3D extremePoint)
        {
            // A single point is its own extreme in every direction, so the three directions are
            // ignored.
            Point3D? intersection = GetPoint(context);
            if (intersection == null)
            {
                extremePoint = Point3D.Origin;
                return false;
            }

            extremePoint = intersection.Value;
            return true;
        }

        #endregion
    }
}
