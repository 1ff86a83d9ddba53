using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RotateUpToBodyCommand in the active window: the faces, the target as
    /// picked, the axis line, the extrude type, geometry options, the split edges, the passengers
    /// (datums) and the direction the revolve starts in.
    /// </summary>
    public class RotateUpToBodyCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public RotateUpToBodyCommandInitializer(IRootContext context, ICollection<SelectionPoint> faces, ICollection<SelectionPoint> upToPoints, ILine axis,
            ExtrudeType extrudeType, GeometryCommandOptions options, ICollection<SelectionPoint> splitEdges, ICollection<SelectionPoint> passengers,
            Direction direction, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("axis", axis);
            this.context = context;
            FacesToRotate = faces == null ? new List<SelectionPoint>() : faces.ToList();
            SecondarySelectedObjects = upToPoints == null ? new List<SelectionPoint>() : upToPoints.ToList();
            RevolveAxisLine = axis;
            ExtrudeOpType = extrudeType;
            CommandOptions = options;
            SplitEdges = splitEdges == null ? new List<SelectionPoint>() : splitEdges.ToList();
            Passengers = passengers == null ? new List<SelectionPoint>() : passengers.ToList();
            ExtrudeDirection = direction;
            Name = "Revolve Up To";
        }

        /// <summary>The faces revolved, as picked.</summary>
        public ICollection<SelectionPoint> FacesToRotate { get; private set; }

        /// <summary>The target, as picked.</summary>
        public ICollection<SelectionPoint> SecondarySelectedObjects { get; private set; }

        public ILine RevolveAxisLine { get; private set; }

        public ExtrudeType ExtrudeOpType { get; private set; }

        public GeometryCommandOptions CommandOptions { get; private set; }

        public ICollection<SelectionPoint> SplitEdges { get; private set; }

        /// <summary>The datums picked with the faces; they turn with them.</summary>
        public ICollection<SelectionPoint> Passengers { get; private set; }

        /// <summary>The direction the revolve starts in.</summary>
        public Direction ExtrudeDirection { get; private set; }

        public override ICommand GetCommand()
        {
            IRootContext rootContext = InteractionWindow.ActiveWindow != null ? InteractionWindow.ActiveWindow.RootContext : context;
            return new RotateUpToBodyCommand(rootContext, FacesToRotate.Select(p => p.Target).OfType<INominalFace>().ToList(), SecondarySelectedObjects,
                RevolveAxisLine, ExtrudeOpType, CommandOptions, SplitEdges.Select(p => p.Target).OfType<INominalEdge>().ToList(),
                Passengers.Select(p => p.Target).Where(e => e != null).ToList(), ExtrudeDirection, new PullResults());
        }
    }
}
