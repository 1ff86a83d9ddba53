/*
 * Carries the success flag, the plane and the raw area from a projected-area calculation.
 */
namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    using UserInterface;
    using Numeric;
    using Geometry;

    /// <summary>
    /// The result of CalculateProjectedArea.
    /// </summary>
    public class CalculateProjectedAreaResult : CommandResult
    {
        private readonly double _area;

        public Plane Plane { get; private set; }

        public double Area { get => _area; }

        public double AreaInProjectUnits
        {
            // Converted on every read using the length unit type of the active window's root
            // context, so the value follows whichever window is active at read time.
            get => OblaLio.Numeric.Area.ConvertTo(_area, UserInterface.InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type);
        }

        internal CalculateProjectedAreaResult(bool success, double area, Plane plane) : base(success)
        {
            this._area = area;
            this.Plane = plane;
        }
    }
}
