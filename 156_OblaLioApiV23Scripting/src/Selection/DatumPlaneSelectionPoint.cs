using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// Represents 2D parameters on a datum plane item.
    /// </summary>
    public class DatumPlaneSelectionPoint : SelectionPoint
    {
        private readonly IDatumPlane _datum;
        private readonly double? _u;
        private readonly double? _v;

        internal DatumPlaneSelectionPoint(IDatumPlane datum, double? u, double? v) : base(datum, new double?[] { u, v })
        {
            _datum = datum;
            _u = u;
            _v = v;
        }

        /// <summary>
        /// Gets the 3D model space coordinates of the selection point.
        /// </summary>
        public override Point Point
        {
            get
            {
                return _u.HasValue && _v.HasValue ? _datum.Shape.Geometry.Evaluate(PointUV.Create(_u.Value, _v.Value)).Point : default(Point);
            }
        }

        /// <summary>
        /// Gets the surface evaluation at the selection point.
        /// </summary>
        public SurfaceEvaluation Evaluation
        {
            get
            {
                return _u.HasValue && _v.HasValue ? _datum.Shape.Geometry.Evaluate(PointUV.Create(_u.Value, _v.Value)) : null;
            }
        }
    }
}
