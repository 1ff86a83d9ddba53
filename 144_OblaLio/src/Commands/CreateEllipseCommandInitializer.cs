using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateEllipseCommand: the axes and the centre.
    /// </summary>
    public class CreateEllipseCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        private readonly IInteractionContext interactionContext;
        private CreateEllipseCommand command;

        public CreateEllipseCommandInitializer(IRootContext rootContext, IInteractionContext context, Vector majorAxis, Vector minorAxis, Point3D startVertex)
            : base(rootContext)
        {
            interactionContext = context;
            MajorAxis = majorAxis;
            MinorAxis = minorAxis;
            StartVertex = startVertex;
        }

        public Vector MajorAxis { get; private set; }

        public Vector MinorAxis { get; private set; }

        /// <summary>The centre of the ellipse.</summary>
        public Point3D StartVertex { get; private set; }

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
            command = new CreateEllipseCommand(Context, interactionContext, MajorAxis, MinorAxis, StartVertex);
            return command;
        }
    }
}
