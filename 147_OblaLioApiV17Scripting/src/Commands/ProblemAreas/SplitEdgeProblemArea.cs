/*
 * Problem area listing points where a set of edges could be split, built from either precomputed
 * points or a list of objects. The public constructor groups the start and end points of the
 * design edges by Point3D equality. It keeps each point shared by at least two edges as a
 * candidate, made as a curve point on the first edge that touched it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ScriptFoundation.Source;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands.ProblemAreas
{
    /// <summary>
    /// Encapsulates elements of a problem in an associated problem area
    /// </summary>
    public class SplitEdgeProblemArea : ProblemArea
    {

        /// <summary>
        /// The collection of points along an edge representing a potential split.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Write)]
        public ICollection<IEdgePoint> Points { get; private set; }

        internal SplitEdgeProblemArea(IList<IDocObject> objects, ICollection<IEdgePoint> points)
            : base(objects)
        {
            Points = points;
        }

        /// <summary>
        /// Creates a new instance of a problem area and populates the associated doc objects.
        /// </summary>
        public SplitEdgeProblemArea(IList<IDocObject> objects)
            : base(objects)
        {
            // Objects that are not IDesignEdge are skipped here but still stay in DocObjects
            // through the base constructor.
            var edges = DesignEdgeGeneral.Unwrap("edges",objects.OfType<IDesignEdge>().ToList()).ToList();
            var points = new List<Tuple<Point3D, ICollection<INominalEdge>>>();
            foreach (var edge in edges)
            {
                var startPt = edge.ModelerEdge.StartPoint;
                var startTuple = points.FirstOrDefault(t => t.Item1.Equals(startPt));
                if (startTuple == null)
                {
                    startTuple = new Tuple<Point3D, ICollection<INominalEdge>>(startPt, new List<INominalEdge>());
                    points.Add(startTuple);
                }
                startTuple.Item2.Add(edge);
                var endPt = edge.ModelerEdge.EndPoint;
                var endTuple = points.FirstOrDefault(t => t.Item1.Equals(endPt));
                if (endTuple == null)
                {
                    endTuple = new Tuple<Point3D, ICollection<INominalEdge>>(endPt, new List<INominalEdge>());
                    points.Add(endTuple);
                }
                // This check stops an edge whose start and end coincide from counting twice at one
                // point, so a lone closed edge yields no candidate.
                if (!endTuple.Item2.Contains(edge))
                    endTuple.Item2.Add(edge);
            }
            this.Points = new List<IEdgePoint>();
            foreach (var tuple in points)
            {
                // Example: edges A from P to Q and B from Q to R give P:[A], Q:[A,B] and R:[B], so
                // only Q becomes a point, taken on A.
                if (tuple.Item2.Count >= 2)
                {
                    this.Points.Add(tuple.Item2.First().GetCurvePoint(tuple.Item1));
                }
            }
        }
    }
}
