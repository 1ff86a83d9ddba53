using System.Collections.Generic;
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Render data for a face, made of facet vertices, strips and per-edge polylines.
    /// </summary>
    public interface IFaceRendering
    {
        /// <summary>
        /// Number of rendering elements in the face.
        /// </summary>
        int FacetCount { get; }

        /// <summary>
        /// Number of vertex elements in the face.
        /// </summary>
        int VertexCount { get; }

        /// <summary>
        /// Retrieve face vertex elements.
        /// </summary>
        IList<FacetVertex> Vertices { get; }

        /// <summary>
        /// Retrieve face vertex indices of each facet manipulator.
        /// </summary>
        ICollection<IFacetStrip> FacetStrips { get; }

        /// <summary>
        /// Retrieve edge rendering of each edge.
        /// </summary>
        IDictionary<IEdge, IEdgeRendering> EdgeRendering { get; }

        /// <summary>
        /// An estimate of the rendering resolution in UV space with respect to the underlying float precision (magnitude of the face used to calculate this value).
        /// </summary>
        ParamUV UVFactor { get; }
    }
}
