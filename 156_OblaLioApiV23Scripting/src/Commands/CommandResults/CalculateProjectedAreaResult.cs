/*
 * Holds a projected area and its plane from a command that passes only a success flag and no
 * command info. Area returns the stored value as given.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class CalculateProjectedAreaResult : CommandResult
    {
        public Plane Plane { get; private set; }

        private readonly double _area;

        public double Area
        {
            get { return _area; }
        }

        /// <summary>
        /// Converted on every read using the length unit type of the active window's root context,
        /// so a window must be active when this is read.
        /// </summary>
        public double AreaInDocumentUnits
        {
            get { return OblaLio.Numeric.Area.ConvertTo(Area, InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type ); }
        }

        internal CalculateProjectedAreaResult( bool success, double area, Plane plane )
            : base(success)
        {
            _area = area;
            Plane = plane;
        }
    }
}
