using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SubDCreatePyramidCommand in the active window: the lowest corner of the
    /// pyramid's base and its lengths along X, Y and Z.
    /// </summary>
    public class SubDCreatePyramidCommandInitializer : EvalTrackerCommandInitializer
    {
        public SubDCreatePyramidCommandInitializer(Point3D origin, double xLength, double yLength, double zLength, ICommandInfo info = null)
            : base(info != null, info)
        {
            Origin = origin;
            XLength = xLength;
            YLength = yLength;
            ZLength = zLength;
        }

        /// <summary>The lowest corner of the base.</summary>
        public Point3D Origin { get; private set; }

        public double XLength { get; private set; }

        public double YLength { get; private set; }

        public double ZLength { get; private set; }

        public override ICommand GetCommand()
        {
            return new SubDCreatePyramidCommand(InteractionWindow.ActiveWindow, Origin, XLength, YLength, ZLength);
        }
    }
}
