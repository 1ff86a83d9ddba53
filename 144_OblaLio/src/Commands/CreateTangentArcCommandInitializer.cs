using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateTangentArcCommand: the start curve (null when a direction is
    /// given), the tangent direction, the end points, polyline mode and the arc sense.
    /// </summary>
    public class CreateTangentArcCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        private readonly IInteractionContext interactionContext;
        private CreateTangentArcCommand command;

        public CreateTangentArcCommandInitializer(IRootContext rootContext, IInteractionContext context, IEvaluation sketchEval, Direction tangentDir,
            Point3D startVertex, Point3D endVertex, bool polylineMode, bool arcSense)
            : base(rootContext)
        {
            interactionContext = context;
            SketchEval = sketchEval;
            TangentDir = tangentDir;
            StartVertex = startVertex;
            EndVertex = endVertex;
            PolylineMode = polylineMode;
            ArcSense = arcSense;
        }

        /// <summary>The curve or curve point the arc starts tangent to; null when TangentDir is given.</summary>
        public IEvaluation SketchEval { get; private set; }

        public Direction TangentDir { get; private set; }

        public Point3D StartVertex { get; private set; }

        public Point3D EndVertex { get; private set; }

        public bool PolylineMode { get; private set; }

        /// <summary>True for the minor arc, false for the major arc.</summary>
        public bool ArcSense { get; private set; }

        public bool AddToPreScript
        {
            get { return false; }
        }

        /// <summary>The sketch curves made, once the command has run; null before.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return command == null ? null : command.CreatedOrModifiedCurves; }
        }

        public override ICommand GetCommand()
        {
            command = new CreateTangentArcCommand(Context, interactionContext, SketchEval, TangentDir, StartVertex, EndVertex, PolylineMode, ArcSense);
            return command;
        }
    }
}
