/*
 * Extension methods that collect every face reachable from a seed face through adjacency. The same
 * breadth-first search serves design faces and mesh faces. A helper also reads a face's thickness
 * from a mid-surface aspect.
 */
using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Collections;

namespace SyreNor.Utilities
{
    internal static class DesignBodyUtilities
    {
        public static FaceCollection GetConnectedFaces(this DesignFace seedFace)
        {
            // The seed is added before the search, so it is always in the result. The set keeps
            // each face once and lets the loop end on cycles of adjacency.
            Set<DesignFace> set = new Set<DesignFace> { seedFace };
            Queue<DesignFace> queue = new Queue<DesignFace>();
            queue.Enqueue(seedFace);

            while (queue.Count > 0)
            {
                DesignFace face = queue.Dequeue();
                foreach (DesignFace adjacent in face.AdjacentFaces)
                {
                    if (!set.Contains(adjacent))
                    {
                        set.Add(adjacent);
                        queue.Enqueue(adjacent);
                    }
                }
            }

            return new FaceCollection(set);
        }

        /// <summary>
        /// Same search as above, applied to modeler mesh faces through their AdjacentFaces.
        /// </summary>
        public static MeshFaceCollection GetConnectedFaces(this OblaLio.Api.V23.Modeler.MeshFace seedFace)
        {
            Set<OblaLio.Api.V23.Modeler.MeshFace> set = new Set<OblaLio.Api.V23.Modeler.MeshFace> { seedFace };
            Queue<OblaLio.Api.V23.Modeler.MeshFace> queue = new Queue<OblaLio.Api.V23.Modeler.MeshFace>();
            queue.Enqueue(seedFace);

            while (queue.Count > 0)
            {
                OblaLio.Api.V23.Modeler.MeshFace face = queue.Dequeue();
                foreach (OblaLio.Api.V23.Modeler.MeshFace adjacent in face.AdjacentFaces)
                {
                    if (!set.Contains(adjacent))
                    {
                        set.Add(adjacent);
                        queue.Enqueue(adjacent);
                    }
                }
            }

            return new MeshFaceCollection(set);
        }

        /// <summary>
        /// Returns 0 when the aspect reports no thickness for the face, so a missing value looks
        /// the same as a zero thickness.
        /// </summary>
        private static double GetThickness(this MidSurfaceAspect midSurface, DesignFace desFace)
        {
            if (midSurface.TryGetFaceThickness(desFace, out double thickness))
            {
                return thickness;
            }

            return 0;
        }
    }
}
