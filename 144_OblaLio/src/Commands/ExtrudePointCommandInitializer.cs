using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an extrude of points by a distance (a SweepPointCommand) in the active
    /// window: the points and where they are, the part they were picked in, the origin and direction
    /// of the pull, the distance, backwards, design sweep, snap to the trajectory's end points and
    /// both sides.
    /// </summary>
    public class ExtrudePointCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ExtrudePointCommandInitializer(IInteractionWindow window, IPart part, IDictionary<IEvaluation, Point3D> points, Point3D origin, Direction direction,
            double distance, bool backwards, bool isDesigner, bool snapToEndPointsOfTrajectory, bool bothSides, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Part = part;
            Points = points == null ? new Dictionary<IEvaluation, Point3D>() : new Dictionary<IEvaluation, Point3D>(points);
            Origin = origin;
            ExtrudeDirection = direction;
            Distance = distance;
            Backwards = backwards;
            IsDesigner = isDesigner;
            SnapToEndPointsOfTrajectory = snapToEndPointsOfTrajectory;
            BothSides = bothSides;
            MethodId = 1;
            Name = "Extrude Points";
        }

        /// <summary>The part the points were picked in (the last one that has a part).</summary>
        public IPart Part { get; private set; }

        /// <summary>The points extruded and where they are.</summary>
        public IDictionary<IEvaluation, Point3D> Points { get; private set; }

        /// <summary>Where the pull starts.</summary>
        public Point3D Origin { get; private set; }

        public Direction ExtrudeDirection { get; private set; }

        public double Distance { get; private set; }

        public bool Backwards { get; private set; }

        public bool IsDesigner { get; private set; }

        public bool SnapToEndPointsOfTrajectory { get; private set; }

        public bool BothSides { get; private set; }

        /// <summary>How the extrude was given: 1 by a distance, 2 by a ruler dimension.</summary>
        public int MethodId { get; set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            return SweepPointCommand.TryCreate(activeWindow, Points, Origin, ExtrudeDirection, Distance, Backwards, IsDesigner, SnapToEndPointsOfTrajectory, BothSides);
        }
    }
}
