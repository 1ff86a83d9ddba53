#region Using directives

using System.Collections.Generic;
using OblaLio.Collections;

#endregion

namespace OblaLio.Modeler
{
    /// <summary>
    /// Static queries on bodies that carry faces.
    /// </summary>
    public static class BodyWithFacesHelper
    {
        /// <summary>
        /// Gets the laminar edges: edges shared by exactly 2 surface faces that are tangential
        /// to each other.
        /// </summary>
        /// <returns> list of laminar edges</returns>
        public static ICollection<IEdge> GetLaminarEdges(IBodyWithFaces body)
        {
            // LazyList defers allocation until the first laminar edge is found.
            var laminarEdges = new LazyList<IEdge>();
            foreach (IEdge edge in body.Edges)
            {
                if (edge.Type == EdgeType.Laminar)
                    laminarEdges.Add(edge);
            }
            // The returned list comes from the lazy list, so a body with no laminar edges returns
            // that list in its unallocated state.
            return laminarEdges.List;
        }
    }
}
