using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateLinearPolylineCommand: the points in their order, whether the
    /// lines are centre lines and whether they are construction geometry.
    /// </summary>
    public class CreateLinearPolylineCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        private readonly IInteractionContext interactionContext;
        private CreateLinearPolylineCommand command;

        public CreateLinearPolylineCommandInitializer(IRootContext rootContext, IInteractionContext context, IList<Point3D> points, bool centerLine, bool isConstruction)
            : base(rootContext)
        {
            interactionContext = context;
            Points = points ?? new List<Point3D>();
            CenterLine = centerLine;
            IsConstruction = isConstruction;
        }

        public IList<Point3D> Points { get; private set; }

        public bool CenterLine { get; private set; }

        public bool IsConstruction { get; private set; }

        public bool AddToPreScript
        {
            get { return false; }
        }

        /// <summary>The sketch curves made, once the command has run; empty before.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return command == null ? new List<ISketchCurve>() : command.CreatedOrModifiedCurves; }
        }

        public override ICommand GetCommand()
        {
            command = new CreateLinearPolylineCommand(Context, interactionContext, Points, CenterLine, IsConstruction);
            return command;
        }
    }
}
