using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateSweepArcCommand: the centre, the two points, the sense and the
    /// normal.
    /// </summary>
    public class CreateSweepArcCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        private readonly IInteractionContext interactionContext;
        private CreateSweepArcCommand command;

        public CreateSweepArcCommandInitializer(IRootContext rootContext, IInteractionContext context, Point3D centerPoint, Point3D point1, Point3D point2, bool clockWise, Direction dirZ)
            : base(rootContext)
        {
            interactionContext = context;
            CenterPoint = centerPoint;
            Point1 = point1;
            Point2 = point2;
            ClockWise = clockWise;
            DirZ = dirZ;
        }

        public Point3D CenterPoint { get; private set; }

        public Point3D Point1 { get; private set; }

        public Point3D Point2 { get; private set; }

        public bool ClockWise { get; private set; }

        public Direction DirZ { get; private set; }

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
            command = new CreateSweepArcCommand(Context, interactionContext, CenterPoint, Point1, Point2, ClockWise, DirZ);
            return command;
        }
    }
}
