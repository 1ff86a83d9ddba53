using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of CalculateProjectedArea: the projected area and the plane it was projected on.
    /// </summary>
    public class CalculateProjectedAreaResult : CommandResult
    {
        /// <summary>
        /// The plane the bodies were projected on.
        /// </summary>
        public Plane Plane { get; private set; }

        /// <summary>
        /// The projected area, as the command computed it.
        /// </summary>
        public double Area { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculateProjectedAreaResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="area">The projected area.</param>
        /// <param name="plane">The projection plane.</param>
        internal CalculateProjectedAreaResult(bool success, double area, Plane plane) : base(success)
        {
            Area = area;
            Plane = plane;
        }
    }
}
