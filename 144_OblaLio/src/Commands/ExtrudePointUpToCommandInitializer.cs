using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an extrude of points up to a target (a SweepPointCommand) in the active
    /// window: the points and where they are, the part they were picked in, the direction, the
    /// target, backwards, design sweep, snap to the trajectory's end points and both sides.
    /// </summary>
    public class ExtrudePointUpToCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ExtrudePointUpToCommandInitializer(IInteractionWindow window, IPart part, IDictionary<IEvaluation, Point3D> points, Direction direction,
            IEvaluation upToTarget, bool backwards, bool isDesigner, bool snapToEndPointsOfTrajectory, bool bothSides, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Part = part;
            Points = points == null ? new Dictionary<IEvaluation, Point3D>() : new Dictionary<IEvaluation, Point3D>(points);
            ExtrudeDirection = direction;
            UpToTarget = upToTarget;
            Backwards = backwards;
            IsDesigner = isDesigner;
            SnapToEndPointsOfTrajectory = snapToEndPointsOfTrajectory;
            BothSides = bothSides;
            MethodId = 1;
            Name = "Extrude Points Up To";
        }

        /// <summary>The part the points were picked in (the last one that has a part).</summary>
        public IPart Part { get; private set; }

        /// <summary>The points extruded and where they are.</summary>
        public IDictionary<IEvaluation, Point3D> Points { get; private set; }

        public Direction ExtrudeDirection { get; private set; }

        /// <summary>What the points are extruded up to.</summary>
        public IEvaluation UpToTarget { get; private set; }

        public bool Backwards { get; private set; }

        public bool IsDesigner { get; private set; }

        public bool SnapToEndPointsOfTrajectory { get; private set; }

        public bool BothSides { get; private set; }

        /// <summary>How the extrude was given: 1 up to a target.</summary>
        public int MethodId { get; set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            return SweepPointCommand.TryCreate(activeWindow, Points, ExtrudeDirection, UpToTarget, Backwards, IsDesigner, SnapToEndPointsOfTrajectory, BothSides);
        }
    }
}
