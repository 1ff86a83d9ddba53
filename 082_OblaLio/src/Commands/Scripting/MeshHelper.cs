using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands.Scripting
{
    /// <summary>
    /// Mesh point helpers the script writers and the API mesh extensions use.
    /// </summary>
    public static class MeshHelper
    {
        /// <summary>
        /// The indexes a mesh point stands on: its facets when it holds some, else the facet it hit,
        /// else none.
        /// </summary>
        public static ICollection<int> GetIndex(IMeshPoint meshPoint)
        {
            if (meshPoint.Facets != null && meshPoint.Facets.Count > 0)
                return meshPoint.Facets.ToList();
            return meshPoint.FacetIndex >= 0 ? new List<int> { meshPoint.FacetIndex } : new List<int>();
        }

        /// <summary>
        /// The corner or side (0, 1 or 2) of its facet that a point code names; -1 for other codes.
        /// </summary>
        public static int GetIndex(MeshPointCode code)
        {
            switch (code)
            {
                case MeshPointCode.Vertex0:
                case MeshPointCode.Edge0:
                    return 0;
                case MeshPointCode.Vertex1:
                case MeshPointCode.Edge1:
                    return 1;
                case MeshPointCode.Vertex2:
                case MeshPointCode.Edge2:
                    return 2;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// One region holding the facets of all the given points (the first one first).
        /// </summary>
        public static IMeshPoint MergePoints(IEnumerable<IMeshPoint> meshPoints)
        {
            return MeshPoint.Consolidate(meshPoints);
        }

        /// <summary>
        /// True when both points are on the same mesh, with the same code, facet and facets.
        /// </summary>
        public static bool IsSame(IMeshPoint meshPoint, IMeshPoint other)
        {
            if (meshPoint == null || other == null)
                return false;
            if (meshPoint.Parent != other.Parent || meshPoint.Code != other.Code || meshPoint.FacetIndex != other.FacetIndex)
                return false;
            var facets = meshPoint.Facets ?? new List<int>();
            var otherFacets = other.Facets ?? new List<int>();
            return facets.Count == otherFacets.Count && new HashSet<int>(facets).SetEquals(otherFacets);
        }
    }
}
