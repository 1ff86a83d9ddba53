using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Measures the projected area of bodies on a plane again for a measurement already shown (the
    /// measure tool's refresh while undoing or without validation).
    /// </summary>
    public class CalculateProjectedAreaUpdateCommand : CalculateProjectedAreaCommand
    {
        public CalculateProjectedAreaUpdateCommand(IInteractionWindow window, ICollection<IDesignBody> bodies, IPlane plane, ProjectedAreaMode mode)
            : base(window, bodies, plane, mode)
        {
        }

        public override string Name
        {
            get { return "Update Projected Area"; }
        }
    }
}
