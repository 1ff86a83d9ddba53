/*
 * Prepares mesh edges for angle-based display and picking. Create reads each edge's angle, remaps
 * the special values and counts the kinds of edge. It then sorts the edges by angle and lays out
 * their end points as consecutive vertex pairs. GetStartIndex finds where in that sorted order a
 * given angle, or a fraction of the angle range, begins. HiTtestEdges picks an edge with a cursor
 * ray using the live mesh rather than the sorted copies.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using DxWrapper;

namespace OblaLio.UserInterface
{
    internal partial class EdgeAngleDisplay : IDisposable
    {
        /// <summary>
        /// HiTtestEdges reads positions and edges from this mesh on every call rather than from the
        /// sorted arrays below.
        /// </summary>
        internal ConnectedMesh indexMesh;
        public readonly Double MinAngle;
        public readonly Double MaxAngle;
        /// <summary>
        /// Holds the edge angles after Create's remapping, sorted ascending; GetStartIndex searches
        /// only the first regularCount entries.
        /// </summary>
        internal Double[] angles;
        /// <summary>
        /// Holds the end points in the same sorted order, two per edge, so the edge at sorted index
        /// k occupies slots 2k and 2k+1.
        /// </summary>
        internal Vector3[] edges;
        internal Int32 regularCount;
        /// <summary>
        /// Create stores here the number of edges whose angle was -2, which it counts as
        /// backsideCount.
        /// </summary>
        internal Int32 laminarCount;
        internal Int32 nonmanifoldCount;

        /// <summary>
        /// The parameters come as regular, nonmanifold, laminar, which differs from the field
        /// order; Create passes its counts in this order.
        /// </summary>
        internal EdgeAngleDisplay(ConnectedMesh indexMesh, Vector3[] edges, Int32 regularCount, Int32 nonmanifoldCount, Int32 laminarCount, Double[] angles, Double minAngle, Double maxAngle)
        {
            this.indexMesh = indexMesh;
            this.edges = edges;
            this.regularCount = regularCount;
            this.nonmanifoldCount = nonmanifoldCount;
            this.laminarCount = laminarCount;
            this.angles = angles;
            this.MinAngle = minAngle;
            this.MaxAngle = maxAngle;
        }

        /// <summary>
        /// Only the vertex array is released; angles and indexMesh remain, so GetStartIndex and
        /// HiTtestEdges still work afterwards.
        /// </summary>
        public void Dispose()
        {
            this.edges = null;
        }
        /// <summary>
        /// Returns -1 outside [MinAngle, MaxAngle], 0 at MinAngle and regularCount at MaxAngle.
        /// Otherwise it returns the first sorted index whose angle is not below the given one.
        /// </summary>
        public Int32 GetStartIndex(Double angle)
        {
            while (true)
            {
                if (angle < this.MinAngle)
                {
                    return -1;
                }
                if (angle == this.MinAngle)
                {
                    return 0;
                }
                if (angle == this.MaxAngle)
                {
                    return this.regularCount;
                }
                if (angle > this.MaxAngle)
                {
                    return -1;
                }
                // This is a lower-bound binary search over angles[0, regularCount). With angles
                // 10, 20, 30 and angle 15, index starts at 1, then high becomes 1 and index 0,
                // then low becomes 1 and index 1. So 1 is returned, the first entry not below 15.
                Int32 index;
                Int32 low = 0;
                Int32 high = this.regularCount;
                index = (low + high) / 2;
                do
                {
                    if (angle > this.angles[index])
                    {
                        low = index + 1;
                    }
                    else
                    {
                        high = index;
                    }
                    index = (low + high) / 2;
                }
                while (high > low);
                return index;
            }
        }

        /// <summary>
        /// Interpolates linearly across the range. With MinAngle 0, MaxAngle 180 and percent 0.25,
        /// the angle is 45. When MaxAngle exceeds MinAngle, a percent outside 0 to 1 lands outside
        /// the range and yields -1.
        /// </summary>
        public Int32 GetStartIndex(Double percent, out Double angle)
        {
            angle = this.MinAngle + (((this.MaxAngle - this.MinAngle) * percent));
            return this.GetStartIndex(angle);
        }

        /// <summary>
        /// The mesh's own edge list is left unchanged; only the new angle and index arrays are
        /// sorted.
        /// </summary>
        public static EdgeAngleDisplay Create(ConnectedMesh.VerticesPositions meshVerticesPositions, ConnectedMesh.EdgeList meshEdges, ConnectedMesh indexMesh)
        {
            while (true)
            {
                Double[] angles = new Double[meshEdges.Count];
                Int32[] edgesSorted = new Int32[meshEdges.Count];
                Int32 regularCount = 0;
                Int32 nonmanifoldCount = 0;
                Int32 backsideCount = 0;
                Int32 i;
                for (i = 0; i < meshEdges.Count; i++)
                {
                    angles[i] = meshEdges[i].Angle;
                    // The values -1 and -2 are moved to two and three times MaxEdgeAngle. With a
                    // maximum of 180 they become 360 and 540, and for a positive maximum they sort
                    // after every value up to MaxEdgeAngle.
                    if (angles[i] == -1)
                    {
                        angles[i] = indexMesh.MaxEdgeAngle * 2;
                        nonmanifoldCount++;
                    }
                    else if (angles[i] == -2)
                    {
                        angles[i] = indexMesh.MaxEdgeAngle * 3;
                        backsideCount++;
                    }
                    else if (Double.IsNaN(angles[i]))
                    {
                        // A NaN angle is pinned to MaxEdgeAngle so the sort gets a comparable
                        // value; such an edge joins none of the three counts.
                        angles[i] = indexMesh.MaxEdgeAngle;
                    }
                    else
                    {
                        regularCount++;
                    }
                    // edgesSorted starts as the identity order and is sorted by angle below, so
                    // vertices are grouped by angle.
                    edgesSorted[i] = i;
                }
                EdgeAngleSorter sorter = new EdgeAngleSorter(angles);
                // The indices must be sorted first. Their comparer reads the same angles array
                // that the next line sorts in place, so swapping the two calls would order the
                // indices by already-sorted values.
                sorter.Sort(edgesSorted);
                sorter.Sort(angles);
                // Two vertices per edge: the i-th sorted edge occupies slots 2i and 2i+1.
                Vector3[] meshEdgeVertices = new Vector3[meshEdges.Count * 2];
                Int32 j = 0;
                for (i = 0; i < edgesSorted.Length; i++)
                {
                    Int32 ei = edgesSorted[i];
                    Point3D pt;
                    pt = meshVerticesPositions[meshEdges[ei].Start];
                    meshEdgeVertices[j++] = new Vector3(pt.X, pt.Y, pt.Z);
                    pt = meshVerticesPositions[meshEdges[ei].End];
                    meshEdgeVertices[j++] = new Vector3(pt.X, pt.Y, pt.Z);
                }
                return new EdgeAngleDisplay(indexMesh, meshEdgeVertices, regularCount, nonmanifoldCount, backsideCount, angles, indexMesh.MinEdgeAngle, indexMesh.MaxEdgeAngle);
            }
        }

        /// <summary>
        /// Serves both sorts: the index comparison looks up the captured angles array, while the
        /// value comparison compares doubles directly. Equal values give 0, so Array.Sort may
        /// reorder ties.
        /// </summary>
        private class EdgeAngleSorter : IComparer<Int32>, IComparer<Double>
        {
            Double[] angles;
            public EdgeAngleSorter(Double[] edgeAngle)
            {
                this.angles = edgeAngle;
            }

            public void Sort(Int32[] indices)
            {
                Array.Sort(indices, this);
            }

            public void Sort(Double[] angles)
            {
                Array.Sort(angles, this);
            }

            public Int32 Compare(Int32 a, Int32 b)
            {
                Double angleA = this.angles[a];

                Double angleB = this.angles[b];
                if (angleA < angleB)
                {
                    return -1;
                }
                else if (angleA > angleB)
                {
                    return 1;
                }
                return 0;
            }

            public Int32 Compare(Double x, Double y)
            {
                if (x < y)
                {
                    return -1;
                }
                else if (x > y)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Tests edges in the mesh's stored order and reports the first one that SelectSegment
        /// accepts within the hit radius. The angle out is the edge's raw Angle, so it can be -1,
        /// -2 or NaN rather than the remapped value.
        /// </summary>
        public Boolean HiTtestEdges(ICursorRay cursorRay, out Point3D p0, out Point3D p1, out Point3D hitPoint, out Double angle)
        {
            while (true)
            {
                ILine ray = cursorRay.Ray;
                Point3D origin = ray.Origin;
                Direction direction = ray.Direction;
                ConnectedMesh.VerticesPositions meshVerticesPositions = this.indexMesh.GetVerticesPositions();
                ConnectedMesh.EdgeList meshEdges = this.indexMesh.Edges;
                // After a miss, p0 and p1 hold the last edge tested, unless the mesh has no edges.
                p0 = p1= hitPoint = Point3D.Origin;
                angle = 0;
                for (int ei = 0; ei < meshEdges.Count; ei++)
                {
                    p0 = meshVerticesPositions[meshEdges[ei].Start];
                    p1 = meshVerticesPositions[meshEdges[ei].End];
                    if (CurveHelper.SelectSegment(origin, direction, cursorRay.HitRadius, p0, p1, out hitPoint))
                    {
                        angle = meshEdges[ei].Angle;
                        return true;
                    }
                }
                return(false);
            }
        }
    }
}
