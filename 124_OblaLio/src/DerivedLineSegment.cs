/*
 * Models a segment between two derived projected curves and evaluates it against an evaluation
 * context. Determinants, validity and dependence combine the answers of both endpoints, while
 * unprojected geometry and reference height come from the first endpoint alone. Projecting onto a
 * plane gives one of three results: a line between the two projected start points when both
 * endpoints project to zero-length curves, a point curve when those points are equal, or the
 * single projection that exists when only one endpoint projects. Remapped copies remap each
 * endpoint in turn and fail as a whole if either endpoint cannot be remapped or is no longer a
 * projected trimmed curve afterwards.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio.Api;
using OblaLio.Drawing;
using OblaLio.Collections;
using OblaLio;

namespace OblaLio
{
    [Serializable]
    public class DerivedLineSegment : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IHasProjectedExtremes, IStaticDerivedGeometry, IDerivedCompositeGeometry
    {
        public IDerivedGeometry GetReversedCopy()
        {
            // The copy shares the two endpoint references with this instance, in swapped order;
            // both fields are readonly.
            return new DerivedLineSegment(this.pointB, this.pointA);
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        /// <summary>
        /// The frozen copy is a shallow MemberwiseClone, so it shares both endpoint references; the
        /// context and predicate are not consulted.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)base.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Returns null when either endpoint is null, so callers can test the result; the public
        /// constructor stores whatever it is given.
        /// </summary>
        public static DerivedLineSegment TryCreate(IDerivedProjectedTrimmedCurve pointA, IDerivedProjectedTrimmedCurve pointB)
        {
            if (pointA == null || pointB == null)
            {
                return null;
            }
            return new DerivedLineSegment(pointA, pointB);
        }

        public DerivedLineSegment(IDerivedProjectedTrimmedCurve pointA, IDerivedProjectedTrimmedCurve pointB)
        {
            this.pointA = pointA;
            this.pointB = pointB;
        }

        protected DerivedLineSegment()
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Concatenates the determinants of pointA and then pointB into a new list. An evaluation
        /// that both endpoints depend on appears twice, because no duplicates are removed.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            List<IEvaluation> determinants = new List<IEvaluation>();
            determinants.AddRange(this.pointA.Determinants(context));
            determinants.AddRange(this.pointB.Determinants(context));
            return determinants;
        }

        /// <summary>
        /// Both endpoints must be valid in the document; pointB is not checked once pointA fails,
        /// because &amp;&amp; short-circuits.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            return this.pointA.IsValid(doc) && this.pointB.IsValid(doc);
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            return this.pointA.IsDependentOn(eval) || this.pointB.IsDependentOn(eval);
        }

        /// <summary>
        /// Compares endpoint to endpoint in order, A with A and B with B. A segment and its
        /// reversed copy (A,B versus B,A) therefore do not compare equal here.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            DerivedLineSegment otherData = other as DerivedLineSegment;
            if (otherData == null)
            {
                return false;
            }

            return pointA.Equals(otherData.pointA) && pointB.Equals(otherData.pointB);
        }

        /// <summary>
        /// Unprojected geometry is the first endpoint's geometry only; pointB plays no part in it.
        /// </summary>
        public IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.pointA.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Bounded geometry is the projected geometry, so it is null in the same cases.
        /// </summary>
        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The projection is computed by a delegate handed to the base overload together with
            // plane and forcePaperSpace; implicitSplineProjections reaches only the delegate,
            // through the closure.
            return GetProjectedGeometry(context, plane, forcePaperSpace, () =>
            {
                if (plane == null || context == null)
                {
                    return null;
                }
                ITrimmedCurve projectedA = this.pointA.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
                ITrimmedCurve projectedB = this.pointB.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
                if (projectedA is null && projectedB is  null)
                {
                    return null;
                }
                // With both projections present, a result is built only when both are zero-length,
                // that is point-like. If either has extent, null is returned rather than a line.
                if (projectedA != null && projectedB != null)
                {
                    if (!projectedA.Interval.IsZero || !projectedB.Interval.IsZero)
                    {
                        return null;
                    }
                    // The start points are projected onto the plane again so that the result lies
                    // in it.
                    Point3D A = plane.ProjectPoint(projectedA.StartPoint).Point;
                    Point3D B = plane.ProjectPoint(projectedB.StartPoint).Point;
                    // The points are compared with the Point3D equality operator. For example, if
                    // both projected points are (1,2,0), the result is a point curve rather than a
                    // zero-length LineSegment.
                    if (A == B)
                    {
                        return TrimmedCurve.Create(new PointGeometryCurve(A));
                    }
                    return new LineSegment(A, B);
                }
                // Exactly one projection is null at this point; the other is returned unchanged,
                // without re-projecting it or checking its length.
                if (projectedA is null)
                {
                    return projectedB;
                }
                return projectedA;
            });
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            // Requires pointA to also implement IHasProjectedExtremes, otherwise the explicit cast
            // throws InvalidCastException; pointB is not consulted.
            return ((IHasProjectedExtremes)this.pointA).TryGetProjectionReferenceHeight(context, plane, forcePaperSpace, out heightRange, out defaultHeight);
        }

        /// <summary>
        /// Adapts the out type to IDerivedObject by forwarding to the IDerivedGeometry overload.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry temp;
            bool retVal = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out temp);
            copy = temp;
            return retVal;
        }

        /// <summary>
        /// Remaps pointA and then pointB; when pointA fails, pointB is never remapped. Both results
        /// must still be IDerivedProjectedTrimmedCurve, otherwise the method returns false and copy
        /// stays null. Each endpoint must implement ICopyRemappable&lt;IDerivedGeometry&gt; for the
        /// casts to succeed.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            IDerivedProjectedTrimmedCurve newPointA = null;
            IDerivedProjectedTrimmedCurve newPointB = null;
            // Endpoints are null after the protected parameterless constructor; the method then
            // reports failure instead of remapping.
            if (this.pointA == null || this.pointB == null)
            {
                return false;
            }

            IDerivedGeometry remappedPointA;
            if (!((ICopyRemappable<IDerivedGeometry>)this.pointA).TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out remappedPointA))
            {
                return false;
            }

            IDerivedGeometry remappedPointB;
            if (!((ICopyRemappable<IDerivedGeometry>)this.pointB).TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out remappedPointB))
            {
                return false;
            }

            newPointA = remappedPointA as IDerivedProjectedTrimmedCurve;
            newPointB = remappedPointB as IDerivedProjectedTrimmedCurve;

            if (newPointA is null || newPointB is null)
            {
                return false;
            }

            copy = new DerivedLineSegment(newPointA, newPointB);

            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry temp;
            bool retVal = this.TryCreateRemappedCopy(remapDelegate, out temp);
            copy = temp;
            return retVal;
        }

        /// <summary>
        /// Follows the same sequence as the context-based overload, but the moniker delegate alone
        /// drives each endpoint's remapping.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            IDerivedGeometry remappedPointA;
            if (!((ICopyRemappable<IDerivedGeometry>)this.pointA).TryCreateRemappedCopy(remapDelegate, out remappedPointA))
            {
                return false;
            }

            IDerivedGeometry remappedPointB;
            if (!((ICopyRemappable<IDerivedGeometry>)this.pointB).TryCreateRemappedCopy(remapDelegate, out remappedPointB))
            {
                return false;
            }

            IDerivedProjectedTrimmedCurve newPointA = remappedPointA as IDerivedProjectedTrimmedCurve;
            IDerivedProjectedTrimmedCurve newPointB = remappedPointB as IDerivedProjectedTrimmedCurve;

            if (newPointA is null || newPointB is null)
            {
                return false;
            }

            copy = new DerivedLineSegment(newPointA, newPointB);

            return true;
        }

        /// <summary>
        /// Each access builds a new two-element array, pointA then pointB, so changes to the array
        /// do not reach the segment.
        /// </summary>
        public IDerivedGeometry[] Items
        {
            get
            {
                return new IDerivedGeometry[] { this.pointA, this.pointB };
            }
        }

        /// <summary>
        /// The endpoint order defines the segment's direction, and GetReversedCopy swaps it;
        /// neither field changes after construction.
        /// </summary>
        readonly IDerivedProjectedTrimmedCurve pointA;
        readonly IDerivedProjectedTrimmedCurve pointB;
    }
}
