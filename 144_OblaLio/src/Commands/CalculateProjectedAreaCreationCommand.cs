using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Measures the projected area of bodies on a plane as a new measurement (the measure tool's
    /// validated run, and scripts).
    /// </summary>
    public class CalculateProjectedAreaCreationCommand : CalculateProjectedAreaCommand
    {
        /// <summary>For scripts: the area of the bodies given, with no preview.</summary>
        public CalculateProjectedAreaCreationCommand(IInteractionWindow window, ICollection<IDesignBody> bodies, IPlane plane)
            : this(window, bodies, plane, ProjectedAreaMode.AllObjects)
        {
        }

        public CalculateProjectedAreaCreationCommand(IInteractionWindow window, ICollection<IDesignBody> bodies, IPlane plane, ProjectedAreaMode mode)
            : base(window, bodies, plane, mode)
        {
        }

        public override string Name
        {
            get { return "Calculate Projected Area"; }
        }
    }
}
