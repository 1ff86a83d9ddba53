using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a Sketch3PointCylinderCommand: the axis start and end points, the point
    /// on the side, the extrude type and whether only the bodies met take part.
    /// </summary>
    public class Sketch3PointCylinderCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext rootContext;

        public Sketch3PointCylinderCommandInitializer(IRootContext rootContext, ExtrudeType extrudeMode, Point3D startPoint, Point3D endPoint1,
            Point3D dragPoint, bool nearSideBodyOnly, ICommandInfo info = null, bool trackEvals = false)
            : base(trackEvals, info)
        {
            this.rootContext = rootContext;
            ExtrudeMode = extrudeMode;
            StartPoint = startPoint;
            EndPoint1 = endPoint1;
            DragPoint = dragPoint;
            NearSideBodyOnly = nearSideBodyOnly;
            Name = "Cylinder";
        }

        /// <summary>The start of the cylinder's axis.</summary>
        public Point3D StartPoint { get; private set; }

        /// <summary>The end of the cylinder's axis.</summary>
        public Point3D EndPoint1 { get; private set; }

        /// <summary>The point on the cylinder's side.</summary>
        public Point3D DragPoint { get; private set; }

        /// <summary>How the cylinder is combined with the bodies it meets.</summary>
        public ExtrudeType ExtrudeMode { get; private set; }

        /// <summary>Whether only the bodies the cylinder meets take part.</summary>
        public bool NearSideBodyOnly { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IRootContext root = window != null ? window.RootContext : rootContext;
            IDesignContext context = window != null ? window.GetActiveContext<IDesignContext>() : root.GetActiveContext<IDesignContext>();
            return new Sketch3PointCylinderCommand(root, context, ExtrudeMode, StartPoint, EndPoint1, DragPoint, NearSideBodyOnly);
        }
    }
}
