using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateLineCommand: the end points (and the picks they were snapped
    /// to, empty when none), whether it is a centre line and whether it is construction geometry.
    /// </summary>
    public class CreateLineCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        private readonly IInteractionContext interactionContext;
        private CreateLineCommand command;

        public CreateLineCommandInitializer(IRootContext rootContext, IInteractionContext context, Point3D startVertex, Point3D endVertex, bool centerLine, bool isConstruction)
            : this(rootContext, context, startVertex, endVertex, SelectionPoint.Empty, SelectionPoint.Empty, centerLine, isConstruction)
        {
        }

        public CreateLineCommandInitializer(IRootContext rootContext, IInteractionContext context, Point3D startVertex, Point3D endVertex,
            SelectionPoint startPoint, SelectionPoint endPoint, bool centerLine, bool isConstruction)
            : base(rootContext)
        {
            interactionContext = context;
            StartVertex = startVertex;
            EndVertex = endVertex;
            StartPoint = startPoint;
            EndPoint = endPoint;
            CenterLine = centerLine;
            IsConstruction = isConstruction;
        }

        public Point3D StartVertex { get; private set; }

        public Point3D EndVertex { get; private set; }

        /// <summary>The pick the start was snapped to; empty when none.</summary>
        public SelectionPoint StartPoint { get; private set; }

        /// <summary>The pick the end was snapped to; empty when none.</summary>
        public SelectionPoint EndPoint { get; private set; }

        public bool CenterLine { get; private set; }

        public bool IsConstruction { get; private set; }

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
            command = new CreateLineCommand(Context, interactionContext, StartVertex, EndVertex, CenterLine, IsConstruction);
            return command;
        }
    }
}
