/*
 * Defines a point as the crossing of two derived curve segments at a given position in sorted
 * order. The point is recomputed from the segments on each query rather than stored. Every
 * geometry query goes through the static GetIntersection. With no plane, the segments are
 * evaluated, required to be coplanar and projected onto their common plane; with a plane, each
 * segment supplies its own projection onto it. The resulting point is wrapped as a point curve,
 * trimmed curve or projected geometry, and the crossing's tangent feeds the tangent queries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OblaLio.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    [Serializable]
    public class ProjectedTrimmedCurvesIntersection : DerivedGeometryBase, IDerivedProjectedPointGeometry
    {
        /// <summary>
        /// Zero-based position in the list of sorted crossings. A negative value, or one past the
        /// last crossing, makes evaluation fail.
        /// </summary>
        private int index;
        /// <summary>
        /// Segments are held as derived geometry and evaluated in the caller's context on each
        /// query. The order of segment0 and segment1 matters to equality.
        /// </summary>
        private IDerivedGeometry segment0;
        private IDerivedGeometry segment1;
        #region IDerivedGeometry Members

        #region ICopyFreezeable<IDerivedObject> Members
        /// <summary>
        /// A shallow clone sharing both segment objects. context and freezePredicate are not used,
        /// so the copy still evaluates through the same segment objects.
        /// </summary>
        public new IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)MemberwiseClone();

        }
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }
        #endregion

        /// <summary>
        /// The clone keeps the same segments and index, so it evaluates to the same point.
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
        /// Evaluates the crossing once as a check and returns null if it cannot be found. The plane
        /// is used only for this check and is not stored, so later queries use whatever plane they
        /// are given, or none. Example: for two segments that cross twice, index 0 or 1 is
        /// accepted, while index 2 yields null.
        /// </summary>
        public static ProjectedTrimmedCurvesIntersection TryCreateProjectedTrimmedCurvesIntersection(IEvalContext context, IPlane plane, IDerivedGeometry segmentA, IDerivedGeometry segmentB, int index)
        {
            ITrimmedCurve curveA;
            ITrimmedCurve curveB;
            Point3D intersection;
            Direction tangent;
            if (!GetIntersection(context, plane, segmentA, segmentB, index, out curveA, out curveB, out intersection, out tangent))
            {
                return null;
            }
            return new ProjectedTrimmedCurvesIntersection(segmentA, segmentB, index);
        }
        /// <summary>
        /// The first crossing in sorted order (index 0).
        /// </summary>
        public static ProjectedTrimmedCurvesIntersection TryCreateProjectedTrimmedCurvesIntersection(IEvalContext context, IPlane plane, IDerivedGeometry segmentA, IDerivedGeometry segmentB)
        {
            return TryCreateProjectedTrimmedCurvesIntersection(context, plane, segmentA, segmentB, 0);
        }

        /// <summary>
        /// Stores the references as given, without checking them; the public factories are the path
        /// that validates.
        /// </summary>
        private ProjectedTrimmedCurvesIntersection(IDerivedGeometry segmentA, IDerivedGeometry segmentB, int index)
        {
            this.segment0 = segmentA;
            this.segment1 = segmentB;
            this.index = index;
        }

        protected ProjectedTrimmedCurvesIntersection() { }

        /// <summary>
        /// Evaluates with no plane, so GetIntersection takes its coplanar path. forcePaperSpace is
        /// not used, and a zero tangent counts as failure.
        /// </summary>
        public bool TryGetTangent(IEvalContext context, bool forcePaperSpace, out Direction tangent)
        {
            ITrimmedCurve curveATemp;
            return this.TryGetTangent(context, null, out tangent, out curveATemp) && !tangent.IsZero;
        }

        /// <summary>
        /// The trimCurve output is the first evaluated segment, or null when evaluation fails.
        /// </summary>
        private bool TryGetTangent(IEvalContext context, IPlane plane, out Direction tangent, out ITrimmedCurve trimCurve)
        {
            tangent = Direction.Zero;
            trimCurve = null;
            ITrimmedCurve curveA;
            ITrimmedCurve curveB;
            Point3D intersection;
            bool found = this.GetIntersection(context, plane, out curveA, out curveB, out intersection, out tangent);
            trimCurve = curveA;
            return found;
        }

        /// <summary>
        /// Takes the crossing tangent from the projection path and removes its component along the
        /// plane normal. If nothing is left, as when the tangent is parallel to plane.DirZ, it
        /// projects the first segment onto the plane and returns that line's direction. A
        /// projection that is not a line gives false.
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
            if (this.TryGetTangent(context, plane, out tangent, out trimCurve) && !tangent.IsZero)
            {
                projectedTangent = tangent.RemoveComponent(plane.DirZ);
                if (projectedTangent.IsZero)
                {
                    ITrimmedCurve projectedCurve = DerivedGeometryHelper.ProjectTrimmedCurve(trimCurve, plane, forcePaperSpace);
                    if (projectedCurve == null)
                    {
                        return false;
                    }
                    ILine line = projectedCurve.GetCurve<ILine>();
                    if (line == null)
                    {
                        return false;
                    }
                    projectedTangent = line.Direction;
                    return !(projectedTangent.IsZero);
                }
                return !(projectedTangent.IsZero);
            }
            return false;
        }

        /// <summary>
        /// Supplies this instance's segments and index to the static evaluator.
        /// </summary>
        private bool GetIntersection(IEvalContext context, IPlane plane, out ITrimmedCurve segmentA, out ITrimmedCurve segmentB, out Point3D intersection, out Direction tangent)
        {
            return ProjectedTrimmedCurvesIntersection.GetIntersection(context, plane, this.segment0, this.segment1, this.index, out segmentA, out segmentB, out intersection, out tangent);
        }

        /// <summary>
        /// Outputs start at Origin and Zero so that every failure leaves them defined; segmentA and
        /// segmentB may already be set when a later step fails. It fails on a null context, a
        /// negative index, segments of the wrong kind, null evaluations, non-coplanar segments on
        /// the no-plane path, a failed intersection query, or too few crossings.
        /// </summary>
        public static bool GetIntersection(IEvalContext context, IPlane plane, IDerivedGeometry segment0, IDerivedGeometry segment1, int index, out ITrimmedCurve segmentA, out ITrimmedCurve segmentB, out Point3D intersection, out Direction tangent)
        {
            segmentA = null;
            segmentB = null;
            intersection = Point3D.Origin;
            tangent = Direction.Zero;
            if (context == null)
            {
                return false;
            }
            if (segment0 == null || segment0 == null)
            {
                return false;
            }
            if (index < 0)
            {
                return false;
            }
            // No plane is given: both segments are evaluated in 3D, the plane they share is found,
            // and both are projected onto it, so the crossing search works on planar curves.
            if (plane == null)
            {
                IDerivedTrimmedCurveGeometry segmentATrimmedCurve = segment0 as IDerivedTrimmedCurveGeometry;
                IDerivedTrimmedCurveGeometry segmentBTrimmedCurve = segment1 as IDerivedTrimmedCurveGeometry;
                if (segmentATrimmedCurve == null || segmentBTrimmedCurve == null)
                {
                    return false;
                }
                ITrimmedCurve localSegmentA = segmentATrimmedCurve.GetDerivedGeometry(context, false);
                ITrimmedCurve localSegmentB = segmentBTrimmedCurve.GetDerivedGeometry(context, false);
                if (localSegmentA == null || localSegmentB == null)
                {
                    return false;
                }
                IPlane derivedPlanarGeometry = null;
                // IsPlanarSet both tests coplanarity and returns the shared plane, which stands in
                // for the missing plane argument.
                if (!TrimmedCurve.IsPlanarSet(Walk.Over<ITrimmedCurve>(localSegmentA, localSegmentB), out derivedPlanarGeometry))
                {
                    return false;
                }
                segmentA = ProjectionHelper.ProjectTrimmedCurve(localSegmentA, derivedPlanarGeometry);
				segmentB = ProjectionHelper.ProjectTrimmedCurve(localSegmentB, derivedPlanarGeometry);
            }
            else
            {
                IDerivedProjectedTrimmedCurve projectedSegmentA = segment0 as IDerivedProjectedTrimmedCurve;
                IDerivedProjectedTrimmedCurve projectedSegmentB = segment1 as IDerivedProjectedTrimmedCurve;
                if (projectedSegmentA == null || projectedSegmentB == null)
                {
                    return false;
                }
                segmentA = projectedSegmentA.GetProjectedGeometry(context, plane, false, false);
                segmentB = projectedSegmentB.GetProjectedGeometry(context, plane, false, false);
            }
            if (segmentA == null || segmentB == null)
            {
                return false;
            }
            IList<ICurveEvaluation> curveEvals;
            bool res = SegmentSegmentIntersection.TryGetSortedIntersections(segmentA, segmentB, false, out curveEvals);
            if (!res)
            {
                return false;
            }
            // Bounds check against the sorted list. With Count 3 the valid indices are 0 to 2;
            // with no crossings, Count - 1 is -1, so even index 0 fails.
            if (index > curveEvals.Count - 1)
            {
                return false;
            }
            ICurveEvaluation eval = curveEvals[index];
            intersection = eval.Point;
            tangent = eval.Tangent;
            return true;
        }
        #endregion

        #region IDerivedObject Members
        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }
        #endregion

        #region IHasDeterminants Members

        /// <summary>
        /// Concatenates both segments' determinants without removing duplicates, so an evaluation
        /// that both depend on appears twice. Both segments must be non-null and implement
        /// IHasDeterminants, because the casts are explicit.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            var result = new List<IEvaluation>();
            result.AddRange(((IHasDeterminants)this.segment0).Determinants(context));
            result.AddRange(((IHasDeterminants)this.segment1).Determinants(context));
            return result;
        }

        /// <summary>
        /// Valid only when both segments exist and each reports itself valid for the document. The
        /// second check is skipped once the first fails.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            if (this.segment0 == null || this.segment1 == null)
            {
                return false;
            }

            return ((ICheckIsValid)segment0).IsValid(doc) &&
                ((ICheckIsValid)segment1).IsValid(doc);
        }

        /// <summary>
        /// survivors is always null here; the result is just IsValid.
        /// </summary>
        bool IDerivedPointGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
        {
            survivors = null;
            return this.IsValid(doc);
        }
        bool IDerivedTrimmedCurveGeometry.IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            survivors = null;
            return this.IsValid(doc);
        }

        /// <summary>
        /// True when either segment depends on eval. A missing segment gives false rather than an
        /// exception.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            if (this.segment0 == null || this.segment1 == null)
            {
                return false;
            }

            return (((IHasDeterminants)segment0).IsDependentOn(eval) || ((IHasDeterminants)segment1).IsDependentOn(eval));
        }

        #endregion

        #region IDerivedGeometry Members

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// object.Equals tolerates null segments. Segment order and index must both match, so
        /// swapping the two segments gives an unequal object.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            var otherT = other as ProjectedTrimmedCurvesIntersection;
            if (otherT == null)
                return false;

            return object.Equals(this.segment0, otherT.segment0) && object.Equals(this.segment1, otherT.segment1) && (this.index == otherT.index);
        }
        #endregion

        #region IDerivedPointGeometry Members

        /// <summary>
        /// Returns null when GetIntersection fails. plane chooses between the coplanar path (null)
        /// and the projection path.
        /// </summary>
        private Point3D? GetPoint(IEvalContext context, IPlane plane)
        {
            ITrimmedCurve segmentA;
            ITrimmedCurve segmentB;
            Point3D intersection;
            Direction tangent;
            if (!this.GetIntersection(context, plane, out segmentA, out segmentB, out intersection, out tangent))
            {
                return null;
            }
            return intersection;
        }
        private PointGeometryCurve GetDerivedPointGeometryCurve(IEvalContext context, IPlane plane)
        {
            Point3D? point = this.GetPoint(context, plane);
            if (!point.HasValue)
            {
                return null;
            }
            return new PointGeometryCurve(point.Value);
        }
        /// <summary>
        /// Uses the coplanar path; forcePaperSpace is not used.
        /// </summary>
        public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedPointGeometryCurve(context, null);
        }

        public IPointCurve GetDerivedGeometry(IEvalContext context, IPlane plane, bool forcePaperSpace)
        {
            return this.GetDerivedPointGeometryCurve(context, plane);
        }

        /// <summary>
        /// newPoint and context are not used. The copy has the same segments and index, so its
        /// point is still computed from the segments.
        /// </summary>
        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
        {
            return new ProjectedTrimmedCurvesIntersection(this.segment0, this.segment1, this.index);
        }

        /// <summary>
        /// Wraps the crossing, found on the coplanar path, as a trimmed curve through
        /// TrimmedCurve.Create.
        /// </summary>
        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            PointGeometryCurve geom = GetDerivedPointGeometryCurve(context, null);

            if (context == null)
            {
                return null;
            }
            return TrimmedCurve.Create(geom);
        }

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        /// <summary>
        /// Passes the base class's GetProjectedGeometry a delegate that finds the crossing on the
        /// projection path for this plane and projects that point onto the plane as a point curve.
        /// The delegate returns null for a missing context or plane, or when no crossing is found.
        /// implicitSplineProjections is not passed on.
        /// </summary>
        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, forcePaperSpace, delegate()
           {
               if (context == null || plane == null)
                   return null;
               Point3D? point = GetPoint(context, plane);
               if (!point.HasValue)
               {
                   return null;
               }
               return TrimmedCurve.Create(new PointGeometryCurve(plane.ProjectPoint(point.Value).Point));
           });
        }

        /// <summary>
        /// Finds the crossing on the projection path for plane. On failure it reports an empty
        /// range and a default height of 0; otherwise the helper derives both values from that
        /// point.
        /// </summary>
        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            
            Point3D? point = GetPoint(context, plane);
            if(!point.HasValue)
            {
                heightRange = Interval.Empty;
                defaultHeight = 0;
                return false;
            }
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point.Value, plane, out heightRange, out defaultHeight);
            
        }

        /// <summary>
        /// The crossing point itself is returned for any directions, so dir1, dir2 and dir3 are not
        /// used. The point comes from the coplanar path.
        /// </summary>
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            Point3D? point = this.GetPoint(context, null);
            if (!point.HasValue)
            {
                extremePoint = Point3D.Origin;
                return false;
            }
            extremePoint = point.Value;
            return true;
        }

        #endregion

        #region ICopyRemappable<IDerivedGeometry> Members

        /// <summary>
        /// Forwards to the IDerivedGeometry overload and returns its copy as an IDerivedObject.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry result;
            bool success = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out result);
            copy = result;
            return success;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (this.segment0 == null || this.segment1 == null || this.index < 0)
            {
                return false;
            }
            ISegment originalA = null;
            ISegment originalB = null;
            if (originalA == null || originalB == null)
            {
                return false;
            }
            IEvaluation remappedEvalA = remapDelegate(originalA);
            IEvaluation remappedEvalB = remapDelegate(originalB);
            ISegment remappedSegmentA = remappedEvalA as ISegment;
            ISegment remappedSegmentB = remappedEvalB as ISegment;

            if (remappedSegmentA == null || remappedSegmentB == null)
            {
                return false;
            }
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry result;
            bool success = this.TryCreateRemappedCopy(remapDelegate, out result);
            copy = result;
            return success;
        }

        /// <summary>
        /// Remaps segment0 first and returns false at once if that fails, without trying segment1.
        /// On success the new instance keeps the same index. Both segments must be non-null here.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            IDerivedGeometry remappedSegmentA;
            bool sucess = this.segment0.TryCreateRemappedCopy(remapDelegate, out remappedSegmentA);
            if (!sucess)
                return false;
            IDerivedGeometry remappedSegmentB;
            sucess = this.segment1.TryCreateRemappedCopy(remapDelegate, out remappedSegmentB);
            if (!sucess)
                return false;
            // Create an answer based on the remaped eval and the same id.
            copy = new ProjectedTrimmedCurvesIntersection(remappedSegmentA, remappedSegmentB, this.index);
            return true;
        }

        #endregion
    }
}
