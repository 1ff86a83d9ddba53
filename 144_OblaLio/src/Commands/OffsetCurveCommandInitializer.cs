using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a sketch curve offset (<see cref="OffsetCurveCommand"/>): the curves offset, the
    /// distance, the point giving the side, both ways or not, the gap mode and the plane.
    /// </summary>
    public class OffsetCurveCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext rootContext;
        private readonly IInteractionContext context;
        private OffsetCurveCommand command;

        public OffsetCurveCommandInitializer(IRootContext rootContext, IInteractionContext context, ICollection<IEvaluation> curvesToOffset, double distance,
            Point3D point, bool offsetBothWays, OffsetCurveGapType offsetGapMode, IPlane plane, ICommandInfo info = null)
            : base(true, info)
        {
            this.rootContext = rootContext;
            this.context = context ?? rootContext;
            CurvesToOffset = curvesToOffset ?? new List<IEvaluation>();
            Distance = distance;
            Point = point;
            OffsetBothWays = offsetBothWays;
            OffsetGapMode = offsetGapMode;
            Plane = plane;
        }

        /// <summary>The curves offset.</summary>
        public ICollection<IEvaluation> CurvesToOffset { get; private set; }

        /// <summary>The offset distance.</summary>
        public double Distance { get; private set; }

        /// <summary>A point on the side the curves are offset to.</summary>
        public Point3D Point { get; private set; }

        /// <summary>Whether the curves are offset to both sides.</summary>
        public bool OffsetBothWays { get; private set; }

        /// <summary>How the gaps between the offset curves are closed.</summary>
        public OffsetCurveGapType OffsetGapMode { get; private set; }

        /// <summary>The plane the curves are offset in.</summary>
        public IPlane Plane { get; private set; }

        /// <summary>The sketch curves the offset made, once the command has run (empty before).</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get
            {
                if (command != null && command.CreatedOrModifiedCurves != null)
                    return command.CreatedOrModifiedCurves;
                return new List<ISketchCurve>();
            }
        }

        public override ICommand GetCommand()
        {
            command = new OffsetCurveCommand(rootContext, context, CurvesToOffset, Distance, Point, OffsetBothWays, OffsetGapMode, Plane);
            return command;
        }
    }
}
