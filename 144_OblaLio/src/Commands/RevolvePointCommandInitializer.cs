using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a revolve of points about an axis (a SweepPointCommand) in the active
    /// window: the points and where they are, the part they were picked in, the axis, the angle
    /// (radians), backwards, design sweep, snap to the trajectory's end points and both sides.
    /// </summary>
    public class RevolvePointCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public RevolvePointCommandInitializer(IInteractionWindow window, IPart part, IDictionary<IEvaluation, Point3D> points, ILine revolveAxis, double angle,
            bool backwards, bool isDesigner, bool snapToEndPointsOfTrajectory, bool bothSides, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Part = part;
            Points = points == null ? new Dictionary<IEvaluation, Point3D>() : new Dictionary<IEvaluation, Point3D>(points);
            RevolveAxis = revolveAxis;
            Angle = angle;
            Backwards = backwards;
            IsDesigner = isDesigner;
            SnapToEndPointsOfTrajectory = snapToEndPointsOfTrajectory;
            BothSides = bothSides;
            Name = "Revolve Points";
        }

        /// <summary>The part the points were picked in (the last one that has a part).</summary>
        public IPart Part { get; private set; }

        /// <summary>The points revolved and where they are.</summary>
        public IDictionary<IEvaluation, Point3D> Points { get; private set; }

        public ILine RevolveAxis { get; private set; }

        /// <summary>The angle revolved, in radians.</summary>
        public double Angle { get; private set; }

        public bool Backwards { get; private set; }

        public bool IsDesigner { get; private set; }

        public bool SnapToEndPointsOfTrajectory { get; private set; }

        public bool BothSides { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            return SweepPointCommand.TryCreate(activeWindow, Points, RevolveAxis, Angle, Backwards, IsDesigner, SnapToEndPointsOfTrajectory, BothSides);
        }
    }
}
