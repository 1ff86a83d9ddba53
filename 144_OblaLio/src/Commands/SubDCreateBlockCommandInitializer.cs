using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SubD block (CreateSubDCubeCommand) in the active window: made from the
    /// lowest corner and the lengths along X, Y and Z, it records the block's centre as Origin (the
    /// script generator gives the corner back from it).
    /// </summary>
    public class SubDCreateBlockCommandInitializer : EvalTrackerCommandInitializer
    {
        public SubDCreateBlockCommandInitializer(Point3D origin, double xLength, double yLength, double zLength, ICommandInfo info = null)
            : base(info != null, info)
        {
            Origin = new Point3D(origin.X + xLength / 2.0, origin.Y + yLength / 2.0, origin.Z + zLength / 2.0);
            XLength = xLength;
            YLength = yLength;
            ZLength = zLength;
        }

        /// <summary>The centre of the block.</summary>
        public Point3D Origin { get; private set; }

        public double XLength { get; private set; }

        public double YLength { get; private set; }

        public double ZLength { get; private set; }

        public override ICommand GetCommand()
        {
            Point3D corner = new Point3D(Origin.X - XLength / 2.0, Origin.Y - YLength / 2.0, Origin.Z - ZLength / 2.0);
            return new CreateSubDCubeCommand(InteractionWindow.ActiveWindow, corner, XLength, YLength, ZLength);
        }
    }
}
