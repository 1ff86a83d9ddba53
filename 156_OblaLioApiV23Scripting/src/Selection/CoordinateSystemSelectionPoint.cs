/*
 * Exposes a coordinate system as a selection point. The base receives an empty parameter array,
 * and Point reads the system's frame position on every access.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Private;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class CoordinateSystemSelectionPoint : SelectionPoint
    {
        private readonly ICoordinateSystem _system;

        public override Point Point { get => this._system.Shape.Geometry.Position; }

        internal CoordinateSystemSelectionPoint(ICoordinateSystem system) : base(system, new double?[0])
        {
            this._system = system;
        }
    }
}
