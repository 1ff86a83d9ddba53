using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// An edge on a body with faces, narrowing Body, Start and End to their face-aware types
    /// through new members.
    /// </summary>
    public interface IEdgeWithFaces : IEdge
    {
        /// <summary>
        /// Returns the parent body.
        /// </summary>
        new IBodyWithFaces Body { get; }

        /// <summary>
        /// Returns the starting vertex.
        /// </summary>
        new IVertexWithFaces Start { get; }

        /// <summary>
        /// Returns the ending vertex.
        /// </summary>
        new IVertexWithFaces End { get; }
    }
}
