using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// Represents a 1D parameter on an edge item.
    /// </summary>
    public class EdgeSelectionPoint : SelectionPoint
    {
        private readonly IDesignEdge _edge;
        private readonly double? _u;

        internal EdgeSelectionPoint(IDesignEdge edge, double? u) : base(edge, ArrayHelper.Array(u))
        {
            _edge = edge;
            _u = u;
        }

        /// <summary>
        /// Gets the 3D model space coordinates of the selection point.
        /// </summary>
        public override Point Point
        {
            get
            {
                return _u.HasValue ? _edge.Shape.Geometry.Evaluate(_u.Value).Point : default(Point);
            }
        }

        /// <summary>
        /// Gets the curve evaluation at the selection point.
        /// </summary>
        public CurveEvaluation Evaluation
        {
            get
            {
                return _u.HasValue ? _edge.Shape.Geometry.Evaluate(_u.Value) : null;
            }
        }
    }
}
