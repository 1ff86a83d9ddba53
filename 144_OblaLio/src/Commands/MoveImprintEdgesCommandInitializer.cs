using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MoveImprintEdgesCommand: the edges, the handle's location and
    /// direction, the distance, the mode, the options, whether the pull goes both ways, the
    /// extrude type, whether the edges are copied (the control key) and whether the original
    /// edges go. MethodId says how the script gives the direction (1 a location and direction,
    /// 2 taken from the secondary selection); with a ruler dimension the script records the
    /// dimension and its reference instead of the distance.
    /// </summary>
    public class MoveImprintEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IRootContext rootContext;

        public List<INominalEdge> inputNomEdges;
        public Point3D initialHandleLocation;
        public INominalEdge handleEdge;
        public Direction dragDirection;
        public double dragDistance;
        public MoveImprintEdgesCommand.Mode mode;
        public MoveImprintEdgesOptions options;
        public bool extrudeBothSides;
        public ExtrudeType op;
        public bool ctrPressed;
        public bool removeOriginEdges;

        /// <summary>What the direction was taken from (MethodId 2).</summary>
        public IEvaluation secondarySelection;

        public MoveImprintEdgesCommandInitializer(IInteractionWindow window, IRootContext rootContext, ICollection<INominalEdge> edges, Point3D location,
            INominalEdge edge, Direction direction, double distance, MoveImprintEdgesCommand.Mode mode, MoveImprintEdgesOptions options, bool pullSymmetric,
            ExtrudeType extrudeType, bool copy, bool removeOriginEdges, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            this.rootContext = rootContext;
            inputNomEdges = edges == null ? new List<INominalEdge>() : edges.ToList();
            initialHandleLocation = location;
            handleEdge = edge;
            dragDirection = direction;
            dragDistance = distance;
            this.mode = mode;
            this.options = options ?? new MoveImprintEdgesOptions(null, false, new ModificationOptions(true, true, true, false));
            extrudeBothSides = pullSymmetric;
            op = extrudeType;
            ctrPressed = copy;
            this.removeOriginEdges = removeOriginEdges;
            MethodId = 1;
        }

        /// <summary>How the script gives the direction: 1 a location and direction, 2 the secondary selection.</summary>
        public int MethodId { get; set; }

        /// <summary>Whether the distance came from a ruler dimension to the reference.</summary>
        public bool DimensionDriven { get; set; }

        /// <summary>The ruler dimension's value, when DimensionDriven.</summary>
        public double? Dimension { get; set; }

        /// <summary>What the ruler dimension measured from, for the script.</summary>
        public IScriptSelectionObject Reference { get; set; }

        /// <summary>What the ruler dimension measured from.</summary>
        public IEvaluation ReferenceEval { get; set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            IRootContext context = rootContext ?? activeWindow.RootContext;
            return new MoveImprintEdgesCommand(context, inputNomEdges, initialHandleLocation, handleEdge ?? inputNomEdges.FirstOrDefault(), dragDirection,
                dragDistance, mode, new PullResults(), options, extrudeBothSides, op, ctrPressed, removeOriginEdges);
        }
    }
}
