using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SubDCreateTorusCommand in the active window: the torus's centre and
    /// its major and minor radius.
    /// </summary>
    public class SubDCreateTorusCommandInitializer : EvalTrackerCommandInitializer
    {
        public SubDCreateTorusCommandInitializer(Point3D origin, double majorRadius, double minorRadius, ICommandInfo info = null)
            : base(info != null, info)
        {
            Origin = origin;
            MajorRadius = majorRadius;
            MinorRadius = minorRadius;
        }

        /// <summary>The centre of the torus.</summary>
        public Point3D Origin { get; private set; }

        public double MajorRadius { get; private set; }

        public double MinorRadius { get; private set; }

        public override ICommand GetCommand()
        {
            return new SubDCreateTorusCommand(InteractionWindow.ActiveWindow, Origin, MajorRadius, MinorRadius);
        }
    }
}
