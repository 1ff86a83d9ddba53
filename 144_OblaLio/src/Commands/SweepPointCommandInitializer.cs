using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a sweep of points along trajectory curves (a SweepPointCommand) in the
    /// active window: the points and where they are, the part they were picked in, the
    /// trajectories, the distance, backwards, design sweep, snap to the trajectory's end points and
    /// both sides.
    /// </summary>
    public class SweepPointCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public SweepPointCommandInitializer(IInteractionWindow window, IPart part, IDictionary<IEvaluation, Point3D> points, ICollection<IEvaluation> trajectories,
            double distance, bool backwards, bool isDesigner, bool snapToEndPointsOfTrajectory, bool bothSides, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Part = part;
            Points = points == null ? new Dictionary<IEvaluation, Point3D>() : new Dictionary<IEvaluation, Point3D>(points);
            Trajectories = trajectories == null ? new List<IEvaluation>() : trajectories.ToList();
            Distance = distance;
            Backwards = backwards;
            IsDesigner = isDesigner;
            SnapToEndPointsOfTrajectory = snapToEndPointsOfTrajectory;
            BothSides = bothSides;
            MethodId = 1;
            Name = "Sweep Points";
        }

        /// <summary>The part the points were picked in (the last one that has a part).</summary>
        public IPart Part { get; private set; }

        /// <summary>The points swept and where they are.</summary>
        public IDictionary<IEvaluation, Point3D> Points { get; private set; }

        /// <summary>The curves or edges the points are swept along.</summary>
        public ICollection<IEvaluation> Trajectories { get; private set; }

        public double Distance { get; private set; }

        public bool Backwards { get; private set; }

        public bool IsDesigner { get; private set; }

        public bool SnapToEndPointsOfTrajectory { get; private set; }

        public bool BothSides { get; private set; }

        /// <summary>How the sweep was given: 1 by a distance.</summary>
        public int MethodId { get; set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            return SweepPointCommand.TryCreate(activeWindow, Points, Trajectories, Distance, Backwards, IsDesigner, BothSides, SnapToEndPointsOfTrajectory);
        }
    }
}
