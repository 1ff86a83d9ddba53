using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Embodiment of edge relationship to curve and vertices.
    /// </summary>
    public interface IEdgeGeometry
    {
        /// <summary>
        /// Returns a reference to the Edge that this geometry belongs to.
        /// </summary>
        IEdge Edge { get;}

        /// <summary>
        /// Returns the associated edge curve.
        /// </summary>
        ICurve Curve { get;}

        /// <summary>
        /// Returns if the edge curve is reversed with respect to the forward direction of the start and end vertices.
        /// </summary>
        bool IsReversed { get;}

        /// <summary>
        /// Returns flag to whether or not we have purposely fixed this edge already (such as photo-warping operation).
        /// </summary>
        bool EdgeFixed { get; set; }

        /// <summary>
        /// It returns the system resolution used to compare different edges from the same body. Smaller or equal differences are considered negligible.
        /// </summary>
        double Tolerance { get; }

    }
}
