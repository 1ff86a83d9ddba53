/*
 * Holds the outcome of intersecting a curve with a surface: a type plus an optional collection of
 * records, each pairing a surface evaluation and a curve evaluation with a point. The count is the
 * collection size whatever the type, and IntersectionPoints copies each record's Point in
 * enumeration order.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    public class CurveSurfaceIntersectionResult
    {
        public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectionData { get; }

        public CurveSurfaceIntersectionType IntersectionType { get; }

        public int NumberOfIntersections
        {
            get
            {
                if (this.IntersectionData == null)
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
                    // NumberOfIntersections equals IntersectionData.Count here, because the null
                    // case was already excluded above.
                    Point[] pointLocations = new Point[this.NumberOfIntersections];
                    int counter = 0;
                    foreach (var point in this.IntersectionData)
                    {
                        pointLocations[counter] = point.Point;
                        counter++;
                    }
                    return pointLocations;
                }

                return new Point[0];
            }
        }

        /// <summary>
        /// IntersectionData stays null, so the result reports 0 intersections and an empty point
        /// array.
        /// </summary>
        internal CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType type)
        {
            this.IntersectionType = type;
        }

        internal CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType type, ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> data)
        {
            this.IntersectionType = type;
            this.IntersectionData = data;
        }
    }
}
