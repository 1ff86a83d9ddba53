using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the bend of a sketch curve: the curve, the bend plane's normal, the drag
    /// point and whether the curve was dragged by its origin. The command bends the curve.
    /// </summary>
    public class SketchBendCurveCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public SketchBendCurveCommandInitializer(IInteractionWindow window, ISketchCurve curve, Direction dirZ, Point3D dragPoint, bool dragByOrigin, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Curve = curve;
            DirZ = dirZ;
            DragPoint = dragPoint;
            DragByOrigin = dragByOrigin;
        }

        /// <summary>The sketch curve bent.</summary>
        public ISketchCurve Curve { get; private set; }

        /// <summary>The normal of the plane the curve is bent in.</summary>
        public Direction DirZ { get; private set; }

        /// <summary>The point the curve (or its origin) is dragged to.</summary>
        public Point3D DragPoint { get; private set; }

        /// <summary>Whether the curve is dragged by its origin rather than a point on it.</summary>
        public bool DragByOrigin { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            bool fromLineOrEllipse = Curve != null && !Curve.IsDeleted && (Curve.IsGeometry<ILine>() || Curve.IsGeometry<IEllipse>());
            return new SketchBendCurveCommand(activeWindow, Curve, DirZ, DragPoint, DragByOrigin, fromLineOrEllipse);
        }
    }
}
