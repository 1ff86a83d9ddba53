/*
 * Holds the outcome of intersecting two curves: a type plus an optional collection of records,
 * each pairing an evaluation on each curve with a point. The count and point properties both read
 * that collection, but only the count applies the Overlap rule.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    public class CurveCurveIntersectionResult
    {
        public ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectionData { get; }

        public CurveCurveIntersectionType IntersectionType { get; }

        public int NumberOfIntersections
        {
            get
            {
                if (this.IntersectionData == null)
                {
                    return 0;
                }

                // Overlap reports zero even when IntersectionData holds entries;
                // IntersectionPoints does not apply this rule and still returns those entries'
                // points.
                if (this.IntersectionType == CurveCurveIntersectionType.Overlap)
                {
                    return 0;
                }

                return this.IntersectionData.Count;
            }
        }

        public Point[] IntersectionPoints
        {
            get
            {
                if (this.IntersectionData != null)
                {
                    // The array is sized from the collection's Count rather than
                    // NumberOfIntersections, so an Overlap result still gets one slot per entry.
                    Point[] pointLocations = new Point[this.IntersectionData.Count];
                    int counter = 0;
                    foreach (var point in this.IntersectionData)
                    {
                        pointLocations[counter] = point.Point;
                        counter++;
                    }
                    return pointLocations;
                }

                // Missing data yields an empty array, never null.
                return new Point[0];
            }
        }

        /// <summary>
        /// IntersectionData stays null here, so the result reports 0 intersections and an empty
        /// point array.
        /// </summary>
        internal CurveCurveIntersectionResult(CurveCurveIntersectionType IntersectionType)
        {
            this.IntersectionType = IntersectionType;
        }

        internal CurveCurveIntersectionResult(CurveCurveIntersectionType IntersectionType, ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectionData)
        {
            this.IntersectionType = IntersectionType;
            this.IntersectionData = IntersectionData;
        }
    }
}
