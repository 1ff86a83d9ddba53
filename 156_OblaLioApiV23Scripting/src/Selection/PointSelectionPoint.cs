/*
 * A selection point backed by a curve point; it passes an empty parameter array to the base and
 * reports the curve point's position.
 */
using OblaLio.Api.V23.Modeler;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class PointSelectionPoint : SelectionPoint
    {
        private readonly ICurvePoint _point;
        internal PointSelectionPoint(ICurvePoint point) : base(point, new double?[0])
        {
            _point = point;
        }

        public override Geometry.Point Point => _point.Position;
    }
}
