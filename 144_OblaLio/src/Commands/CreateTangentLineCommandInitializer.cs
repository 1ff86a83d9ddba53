using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateTangentLineCommand: the start and end curves (or curve points;
    /// null for a free end) and the picked points.
    /// </summary>
    public class CreateTangentLineCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        private readonly IInteractionContext interactionContext;
        private CreateTangentLineCommand command;

        public CreateTangentLineCommandInitializer(IRootContext rootContext, IInteractionContext context, IEvaluation startSketchEval, IEvaluation endSketchEval,
            Point3D startVertex, Point3D endVertex)
            : base(rootContext)
        {
            interactionContext = context;
            StartSketchEval = startSketchEval;
            EndSketchEval = endSketchEval;
            StartVertex = startVertex;
            EndVertex = endVertex;
        }

        public IEvaluation StartSketchEval { get; private set; }

        public IEvaluation EndSketchEval { get; private set; }

        public Point3D StartVertex { get; private set; }

        public Point3D EndVertex { get; private set; }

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
            command = new CreateTangentLineCommand(Context, interactionContext, StartSketchEval, EndSketchEval, StartVertex, EndVertex);
            return command;
        }
    }
}
