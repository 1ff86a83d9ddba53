/*
 * A guide curve for a loft, together with one blend point for each section it passes through;
 * every point read back is first mapped through the inverse of the stored transform. The
 * constructors join the given guide curves into one trimmed curve and wrap plain points as hard
 * blend points. GetPoint and GetSoftPoint fetch the point for one section index, and the static
 * GetSplitPoints and GetSoftSplitPoints gather those over several guides. TryCheckXPoint tests a
 * point against the guide and its recorded profile intersections, and orients the tangent by
 * ReversedGuide.
 */
#region Using directives

using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
#endregion

namespace OblaLio.Modeler
{
    public partial class MappingCurve : ICloneable<MappingCurve>, System.ICloneable
    {
        /// <summary>
        /// The guide curves as given, kept so that Clone can rebuild the joined guide.
        /// </summary>
        private IList<ITrimmedCurve> originGuideCurve;
        /// <summary>
        /// Null when no guide curves were given.
        /// </summary>
        private ITrimmedCurve singleGuide;
        private IList<BlendPoint> mappingPoints;
        private double precision;
        private Matrix transform;
        private Matrix inverseTrans;
        /// <summary>
        /// Null means the guide's direction is not known, and TryCheckXPoint then leaves the
        /// tangent at zero.
        /// </summary>
        private bool? reversed;

        public ITrimmedCurve Guide
        {
            get
            {
                return singleGuide;
            }
        }

        public double Precision
        {
            get { return precision; }
        }

        private Matrix InverseTransform
        {
            get
            {
                if (inverseTrans == null)
                {
                    inverseTrans = transform.Inverse;
                }
                return inverseTrans;
            }
        }

        public bool? ReversedGuide { get => reversed; set => reversed = value; }
        public IList<Point3D> IntersectionPointsWithProfiles { get; set; }

        /// <summary>
        /// Returns false with an undefined point when the section index is past the last mapping
        /// point. The index must not be negative.
        /// </summary>
        public bool GetPoint(int sectionIndex, out Point3D pnt)
        {
            if (mappingPoints.Count > sectionIndex)
            {
                pnt = InverseTransform * mappingPoints[sectionIndex].Point;
                return true;
            }
            else
            {
                pnt = Point3D.UnDefined;
                return false;
            }
        }

        public bool GetSoftPoint(int sectionIndex, out Point3D pnt)
        {
            // A point that exists but is not Soft also gives false.
            if (mappingPoints.Count > sectionIndex && mappingPoints[sectionIndex].Type == BlendPointType.Soft)
            {
                pnt = InverseTransform * mappingPoints[sectionIndex].Point;
                return true;
            }
            else
            {
                pnt = Point3D.UnDefined;
                return false;
            }
        }

        public IList<Point3D> MappingPoints
        {
            // Builds a new list of inverse-mapped positions on each read, so edits to it do not
            // reach the stored points.
            get
            {
                IList<Point3D> mappingPts = new List<Point3D>();
                foreach (var p in mappingPoints)
                {
                    mappingPts.Add(InverseTransform * p.Point);
                }
                return mappingPts;
            }
        }

        public void ReverseMappingPoints()
        {
            // Swaps the list end for end, so the first section's point becomes the last.
            // ReversedGuide is left unchanged.
            mappingPoints = ListHelper.ReverseList(mappingPoints);
        }

        /// <summary>
        /// The guide is the guide curves joined into one curve (a single curve is used as is).
        /// </summary>
        public MappingCurve(ICollection<ITrimmedCurve> guideCurves, IList<BlendPoint> mappingPoints, Matrix transform, double precision)
        {
            // A null guide list becomes an empty one, and a copy is taken so later changes to the
            // caller's collection have no effect.
            this.originGuideCurve = guideCurves == null ? new List<ITrimmedCurve>() : new List<ITrimmedCurve>(guideCurves);
            if (this.originGuideCurve.Count > 0)
                this.singleGuide = CurveChain.CreateSingleTrimmedCurve(this.originGuideCurve, true);
            // A null point list becomes an empty one, so GetPoint and Clone can always read and
            // add to it.
            this.mappingPoints = mappingPoints ?? new List<BlendPoint>();
            this.transform = transform;
            this.precision = precision;
        }

        /// <summary>
        /// With no guide, Guide stays null and TryCheckXPoint returns false.
        /// </summary>
        public MappingCurve(IList<BlendPoint> mappingPoints, Matrix transform, double precision) :
            this((ICollection<ITrimmedCurve>)null, mappingPoints, transform, precision)
        {
        }

        /// <summary>
        /// One guide curve through the given points, each a hard point the loft passes through.
        /// </summary>
        public MappingCurve(ITrimmedCurve guideCurve, IList<Point3D> mappingPoints, Matrix transform, double precision) :
            this(new List<ITrimmedCurve> { guideCurve }, ToHardPoints(mappingPoints), transform, precision)
        {
        }

        private static IList<BlendPoint> ToHardPoints(IList<Point3D> points)
        {
            List<BlendPoint> blendPoints = new List<BlendPoint>(points.Count);
            foreach (Point3D point in points)
                blendPoints.Add(new BlendPoint(point, BlendPointType.Hard));
            return blendPoints;
        }

        public static IList<Point3D> GetSplitPoints(ICollection<MappingCurve> givenMapping, int sectionIndex)
        {
            // Returns the shared default empty list instead of a new one.
            if (givenMapping == null || givenMapping.Count == 0)
            {
                return EmptyList<Point3D>.Default;
            }
            IList<Point3D> points = new List<Point3D>();
            // Guides with no point at this index are skipped, so the result can be shorter than
            // the collection.
            foreach (MappingCurve curve in givenMapping)
            {
                Point3D pnt;
                if (curve.GetPoint(sectionIndex, out pnt))
                {
                    points.Add(pnt);
                }
            }
            return points;
        }

        public static IList<Point3D> GetSoftSplitPoints(ICollection<MappingCurve> givenMapping, int sectionIndex)
        {
            if (givenMapping == null || givenMapping.Count == 0)
            {
                return EmptyList<Point3D>.Default;
            }
            IList<Point3D> points = new List<Point3D>();
            foreach (MappingCurve curve in givenMapping)
            {
                Point3D pnt;
                if (curve.GetSoftPoint(sectionIndex, out pnt))
                {
                    points.Add(pnt);
                }
            }
            return points;
        }

        public MappingCurve Clone()
        {
            // Passing null points gives the clone a fresh empty list, which is filled with copies
            // below.
            MappingCurve clone = new MappingCurve(originGuideCurve, null, transform, precision);
            // A guide joined from several curves is copied. A single curve is shared, and it
            // replaces the one the constructor just built.
            if (originGuideCurve.Count > 1 && singleGuide != null)
                clone.singleGuide = TrimmedCurve.Copy(singleGuide);
            else
                clone.singleGuide = singleGuide;
            foreach (BlendPoint point in this.mappingPoints)
            {
                clone.mappingPoints.Add(point.Clone());
            }
            // A null IntersectionPointsWithProfiles stays null, since the list constructor
            // needs a collection.
            clone.IntersectionPointsWithProfiles = this.IntersectionPointsWithProfiles == null ? null : new List<Point3D>(this.IntersectionPointsWithProfiles);
            if (this.reversed.HasValue)
                clone.reversed = this.reversed;
            else
                clone.reversed = null;
            return clone;
        }

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns false only when there is no guide. Otherwise it returns true, with isOnGuide set
        /// when the projection lies within 1e-5 of the point. isXPnt is set when the point is also
        /// within 1e-5 of a recorded intersection. The tangent is the guide's tangent there,
        /// flipped when ReversedGuide is true and left at zero when it is null or the point is off
        /// the guide.
        /// </summary>
        public bool TryCheckXPoint(Point3D pnt, out bool isOnGuide, out bool isXPnt, out Direction tangent)
        {
            tangent = Direction.Zero;
            isOnGuide = false;
            isXPnt = false;
            if (this.Guide == null)
                return false;
            var proj = this.Guide.ProjectPoint(pnt);
            isOnGuide = Point3D.GetDistanceOfTwoPoints(proj.Point, pnt) < 1e-5;
            if (isOnGuide)
            {
                if(this.ReversedGuide.HasValue)
                    tangent = this.ReversedGuide.Value ? -proj.Tangent : proj.Tangent;
                if (this.IntersectionPointsWithProfiles != null)
                {
                    foreach (Point3D p in this.IntersectionPointsWithProfiles)
                    {
                        if (Point3D.GetDistanceOfTwoPoints(p, pnt) < 1e-5)
                        {
                            isXPnt = true;
                            break;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null for no points. If the first and last points differ and the guide is open,
        /// the guide counts as reversed when the two directions oppose: points running from (0,0,0)
        /// to (10,0,0) against a guide running from (10,0,0) to (0,0,0) give a dot product of -1,
        /// so true. Otherwise, on a periodic guide with more than two points, the direction comes
        /// from the rises and falls of the projected parameters.
        /// </summary>
        private static bool? IsReverseGuide(ITrimmedCurve guide, IList<Point3D> xPoints)
        {
            bool? isReverse = null;
            if(xPoints == null || xPoints.Count < 1)
            {
                return isReverse;
            }
            //first IntersectionPointsWithProfiles point is start point, last point is end point;
            var iptStart = xPoints.GetFirstMember();
            var iptEnd = xPoints.GetLastMember();
            if (Point3D.GetDistanceOfTwoPoints(iptStart, iptEnd) > 1e-5 &&
                Point3D.GetDistanceOfTwoPoints(guide.EndPoint, guide.StartPoint) > 1e-5)
            {
                var dir1 = (iptEnd - iptStart).Direction;
                var dir2 = (guide.EndPoint - guide.StartPoint).Direction;
                var dot = Vector.Dot(dir1, dir2);
                isReverse = dot < 0;
            }
            else if (xPoints.Count > 2 && guide.Curve.Parameterization.IsPeriodic)
            {
                double lp0 = guide.ProjectPoint(xPoints[0]).Param;
                int rotateDir = 0;
                // Walks the points in a cycle, wrap step included, counting each rise or equal
                // parameter as +1 and each fall as -1. Parameters 0.1, 0.4, 0.7 give +1 +1 -1, a
                // total of +1, so the result is false. A net of zero leaves null.
                for (int pntIdx = 0; pntIdx < xPoints.Count; pntIdx++)
                {
                    int nextIdx = (pntIdx + 1) % xPoints.Count;
                    double lp = guide.ProjectPoint(xPoints[nextIdx]).Param;
                    if (lp < lp0)
                        rotateDir--;
                    else
                        rotateDir++;
                    lp0 = lp;
                }
                if (rotateDir > 0)
                    isReverse = false;
                else if (rotateDir < 0)
                    isReverse = true;
            }
            return isReverse;
        }
    }
}
