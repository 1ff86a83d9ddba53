/*
 * Finds edges of one body that match edges of another, either as straight edges on a common line
 * or as curves whose ends and sampled points agree within a distance tolerance. SharesLinearEdge
 * builds on SharedLinearEdges, and SharedEdges builds on the pairwise test in IsEquivalent. Both
 * tests compare every edge of self against every edge of other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    using OblaLio.Api.V19.Modeler;

    internal static class BodyMethods
    {
        public static bool SharesLinearEdge(this Body self, Body other, bool exact = false)
        {
            return self.SharedLinearEdges(other, exact).Any();
        }

        /// <summary>
        /// An edge of self is kept once any edge of other matches it. Edges whose geometry isn't a
        /// Line give null here and never match. With exact set, the endpoints must also be equal by
        /// ==, in the same or the reversed order.
        /// </summary>
        public static IEnumerable<Edge> SharedLinearEdges(this Body self, Body other, bool exact = false)
        {
            return self.Edges.Where(e1 =>
                other.Edges.Any(e2 =>
                {
                    var l1 = e1.GetGeometry<Line>();
                    var l2 = e2.GetGeometry<Line>();
                    if (l1 != null && l2 != null && l1.IsCoincident(l2))
                    {
                        if (exact)
                        {
                            if (e1.StartPoint == e2.StartPoint && e1.EndPoint == e2.EndPoint)
                            {
                                return true;
                            }

                            return e1.StartPoint == e2.EndPoint && e1.EndPoint == e2.StartPoint;
                        }
                        return true;
                    }
                    return false;
                }));
        }

        public static List<Edge> SharedEdges(this Body self, Body other)
        {
            return self.SharedEdges(other, Accuracy.LinearResolution);
        }


        /// <summary>
        /// Returns edges of self, not of other, each listed once even when it matches several edges
        /// of other.
        /// </summary>
        public static List<Edge> SharedEdges(this Body self, Body other, double tolerance)
        {
            return self.Edges.Where(e1 => other.Edges.Any(e2 => e1.IsEquivalent(e2, tolerance))).ToList();
        }

        /// <summary>
        /// The ends must pair up within tolerance, start-to-start and end-to-end or crossed. Then
        /// every sample of self, taken at proportions 0, 0.2, 0.4 and on while CompareLengths(t, 1)
        /// stays under 1, must project onto other within tolerance.
        /// </summary>
        public static bool IsEquivalent(this ITrimmedCurve self, ITrimmedCurve other, double tolerance)
        {
            var samples = new List<Point>();
            for (double t = 0; Accuracy.CompareLengths(t, 1) < 1; t += 0.2)
            {
                samples.Add(self.EvalProportion(t).Point);
            }

            bool startStart = Accuracy.CompareLengths(Math.Abs((self.StartPoint - other.StartPoint).Magnitude), tolerance) < 1;
            bool startEnd = Accuracy.CompareLengths(Math.Abs((self.StartPoint - other.EndPoint).Magnitude), tolerance) < 1;
            bool endStart = Accuracy.CompareLengths(Math.Abs((self.EndPoint - other.StartPoint).Magnitude), tolerance) < 1;
            bool endEnd = Accuracy.CompareLengths(Math.Abs((self.EndPoint - other.EndPoint).Magnitude), tolerance) < 1;

            return ((startStart && endEnd) || (startEnd && endStart)) &&
                samples.All(p => Accuracy.CompareLengths(Math.Abs((other.ProjectPoint(p).Point - p).Magnitude), tolerance) < 1);
        }
    }
}
