using System;
using System.Collections.Generic;
using Box = OblaLio.Geometry.Box;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    /// <summary>
    /// Distances from points and boxes to a fixed list of boxes, for the space partition of the
    /// script helpers. Indices are positions in the list given; an empty box is never found.
    /// </summary>
    internal class BoxesObjDistWrapper
    {
        private readonly Box[] boxes;

        public BoxesObjDistWrapper(Box[] boxes)
        {
            this.boxes = boxes ?? new Box[0];
        }

        /// <summary>
        /// The index of the box nearest the point and its distance (0 when the point is inside);
        /// the index stays as given when there is no box.
        /// </summary>
        public void GetPointDist(Point3D point, ref int index, ref double distance)
        {
            for (int i = 0; i < boxes.Length; i++)
            {
                if (boxes[i].IsEmpty)
                    continue;
                double d = Distance(boxes[i], point, point);
                if (index < 0 || d < distance)
                {
                    index = i;
                    distance = d;
                }
            }
        }

        /// <summary>
        /// The indices of the boxes no farther than epsilon from the box, with their distances,
        /// in list order.
        /// </summary>
        public void GetBoxNeighbors(Box box, double epsilon, ref int[] ids, ref double[] dists)
        {
            var foundIds = new List<int>();
            var foundDists = new List<double>();
            if (!box.IsEmpty)
            {
                for (int i = 0; i < boxes.Length; i++)
                {
                    if (boxes[i].IsEmpty)
                        continue;
                    double d = Distance(boxes[i], box.MinNoCheck, box.MaxNoCheck);
                    if (d <= epsilon)
                    {
                        foundIds.Add(i);
                        foundDists.Add(d);
                    }
                }
            }
            ids = foundIds.ToArray();
            dists = foundDists.ToArray();
        }

        /// <summary>
        /// The distance between a box and the box from min to max: 0 when they overlap.
        /// </summary>
        private static double Distance(Box box, Point3D min, Point3D max)
        {
            Point3D boxMin = box.MinNoCheck;
            Point3D boxMax = box.MaxNoCheck;
            double dx = Math.Max(0, Math.Max(boxMin.X - max.X, min.X - boxMax.X));
            double dy = Math.Max(0, Math.Max(boxMin.Y - max.Y, min.Y - boxMax.Y));
            double dz = Math.Max(0, Math.Max(boxMin.Z - max.Z, min.Z - boxMax.Z));
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }
}
