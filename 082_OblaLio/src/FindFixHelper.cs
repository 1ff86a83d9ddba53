using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the problem areas of bodies that the repair tools fix: gaps, missing faces, small faces,
    /// short edges. Searches on the body's shape go through the modeler's finder; each can be
    /// interrupted through its interruptor.
    /// </summary>
    public static class FindFixHelper
    {
        /// <summary>
        /// The chains of open edges of the body that bound a gap, within the angle and distance.
        /// </summary>
        public static IEnumerable<ICollection<INominalEdge>> FindGaps(INominalBody nomBody, double maxAngle, double maxDistance, FindInterruptor interruptor)
        {
            foreach (ICollection<IEdge> edges in FindHelper.FindGaps(nomBody.Form.Body, maxAngle, maxDistance, interruptor))
            {
                yield return nomBody.GetNominalEdges(edges);
            }
        }

        /// <summary>
        /// The chains of open edges of the body that bound a missing face, from the angle and
        /// distance up.
        /// </summary>
        public static IEnumerable<ICollection<INominalEdge>> FindMissingFaces(INominalBody nomBody, double minAngle, double minDistance, FindInterruptor interruptor)
        {
            foreach (ICollection<IEdge> edges in FindHelper.FindMissingFaces(nomBody.Form.Body, minAngle, minDistance, interruptor))
            {
                yield return nomBody.GetNominalEdges(edges);
            }
        }

        public static IEnumerable<INominalFace> FindSmallFaces(INominalBody nomBody, double maxArea)
        {
            return FindSmallFaces(nomBody, maxArea, null);
        }

        /// <summary>
        /// The faces of the body whose area is at most the given area.
        /// </summary>
        public static IEnumerable<INominalFace> FindSmallFaces(INominalBody nomBody, double maxArea, FindInterruptor interruptor)
        {
            foreach (INominalFace face in nomBody.Faces)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                if (face.Area <= maxArea)
                {
                    yield return face;
                }
            }
        }

        /// <summary>
        /// The edges of the bodies shorter than the given length, each once.
        /// </summary>
        public static IEnumerable<INominalEdge> FindShortEdges(ICollection<INominalBody> nomBodies, double maxLength)
        {
            foreach (INominalBody nomBody in nomBodies)
            {
                foreach (INominalEdge edge in nomBody.Edges)
                {
                    if (edge.ModelerEdge.Length < maxLength)
                    {
                        yield return edge;
                    }
                }
            }
        }

        /// <summary>
        /// The transform that places the body from its master into the root, through the
        /// instances above it; it is added to the given list. The identity for a body of the root.
        /// </summary>
        public static Matrix GetParentMatrices(INominalBody nomBody, List<Matrix> matrices)
        {
            Matrix transform = Matrix.Identity;
            ITransformOcc occurrence = nomBody as ITransformOcc;
            if (occurrence != null)
            {
                transform = occurrence.TransformFromMaster;
            }
            matrices.Add(transform);
            return transform;
        }
    }
}
