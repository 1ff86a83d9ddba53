/*
 * Records a split-edge problem together with the points where the fix applies. One constructor
 * takes those points as given. The other derives them by grouping the design edges by their
 * modeler start and end points and keeping each point that two or more edges share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Api.V16.Scripting.Commands.ProblemAreas
{
    /// <summary>
    /// Encapsulates a problem area related to a split edge.
    /// </summary>
    public class SplitEdgeProblemArea : ProblemArea
    {
        /// <summary>
        /// Get or set the collection of points to fix the various split edges.
        /// </summary>
        public ICollection<IEdgePoint> Points { get; private set; }

        /// <summary>
        /// Create a new instance of SplitEdgeProblemArea
        /// </summary>
        public SplitEdgeProblemArea(IList<IDocObject> objects, ICollection<IEdgePoint> points) : base(objects)
        {
            Points = points;
        }

        /// <summary>
        /// Create a new instance of SplitEdgeProblemArea
        /// </summary>
        public SplitEdgeProblemArea(IList<IDocObject> objects) : base(objects)
        {
            var edges = DesignEdgeGeneral.Unwrap("edges", objects.OfType<IDesignEdge>().ToList());
            var pointToNominalEdges = new List<Tuple<Point3D, ICollection<INominalEdge>>>();
            foreach (var designEdge in edges)
            {
                var startPoint = designEdge.ModelerEdge.StartPoint;
                // Groups are found by a linear search with Point3D.Equals, so the work grows with
                // the square of the edge count.
                var pointToEdgesCollection = pointToNominalEdges.FirstOrDefault(t => t.Item1.Equals(startPoint));
                if (pointToEdgesCollection == null)
                {
                    pointToEdgesCollection = new Tuple<Point3D, ICollection<INominalEdge>>(startPoint, new List<INominalEdge>());
                    pointToNominalEdges.Add(pointToEdgesCollection);
                }
                pointToEdgesCollection.Item2.Add(designEdge);

                var endPoint = designEdge.ModelerEdge.EndPoint;
                pointToEdgesCollection = pointToNominalEdges.FirstOrDefault(t => t.Item1.Equals(endPoint));
                if (pointToEdgesCollection == null)
                {
                    pointToEdgesCollection = new Tuple<Point3D, ICollection<INominalEdge>>(endPoint, new List<INominalEdge>());
                    pointToNominalEdges.Add(pointToEdgesCollection);
                }
                // This check stops an edge whose end point equals its start point from being
                // counted twice in one group, so a closed edge on its own never produces a point.
                if (!pointToEdgesCollection.Item2.Contains(designEdge))
                    pointToEdgesCollection.Item2.Add(designEdge);
            }

            Points = new List<IEdgePoint>();
            foreach (var pointCollection in pointToNominalEdges)
            {
                // For edges A from p0 to p1 and B from p1 to p2, the groups are p0 [A], p1 [A, B]
                // and p2 [B], so only p1 yields a point.
                if (pointCollection.Item2.Count >= 2)
                {
                    // The point is taken on the first edge recorded at that location, in the order
                    // the edges were given.
                    Points.Add(pointCollection.Item2.First().GetCurvePoint(pointCollection.Item1)); 
                }
            }
        } 
    }
}
