using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SketchBlockCommand: the two opposite corners, the extrude type and
    /// whether only the bodies met take part.
    /// </summary>
    public class SketchBlockCommandInitializer : EvalTrackerCommandInitializer
    {
        public SketchBlockCommandInitializer(ExtrudeType extrudeMode, Point3D startPoint, Point3D endPoint1, bool nearSideBodyOnly,
            bool trackEvals = false, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            ExtrudeMode = extrudeMode;
            StartPoint = startPoint;
            EndPoint1 = endPoint1;
            NearSideBodyOnly = nearSideBodyOnly;
            Name = "Block";
        }

        /// <summary>The first corner of the block.</summary>
        public Point3D StartPoint { get; private set; }

        /// <summary>The opposite corner of the block.</summary>
        public Point3D EndPoint1 { get; private set; }

        /// <summary>How the block is combined with the bodies it meets.</summary>
        public ExtrudeType ExtrudeMode { get; private set; }

        /// <summary>Whether only the bodies the block meets take part.</summary>
        public bool NearSideBodyOnly { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            return new SketchBlockCommand(window.RootContext, window.GetActiveContext<IDesignContext>(), ExtrudeMode, StartPoint, EndPoint1, NearSideBodyOnly);
        }
    }
}
