using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the sweep of a point along a helix about an axis (a SweepPointCommand)
    /// in the active window: the point, the part it was picked in, the axis, the helix's height,
    /// pitch, taper angle and hand, whether it runs both ways along the axis (pull symmetric),
    /// backwards, design sweep and both sides.
    /// </summary>
    public class RevolveHelixPointCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public RevolveHelixPointCommandInitializer(IInteractionWindow window, IPart part, IEvaluation point, ILine revolveAxis, double height, double pitch,
            double taperAngle, bool helixRightHanded, bool pullSymmetric, bool backwards, bool isDesigner, bool bothSides, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Part = part;
            Point = point;
            RevolveAxis = revolveAxis;
            Height = height;
            Pitch = pitch;
            TaperAngle = taperAngle;
            HelixRightHanded = helixRightHanded;
            PullSymmetric = pullSymmetric;
            Backwards = backwards;
            IsDesigner = isDesigner;
            BothSides = bothSides;
            Name = "Revolve Helix Point";
        }

        /// <summary>The part the point was picked in.</summary>
        public IPart Part { get; private set; }

        /// <summary>The point swept.</summary>
        public IEvaluation Point { get; private set; }

        public ILine RevolveAxis { get; private set; }

        public double Height { get; private set; }

        public double Pitch { get; private set; }

        public double TaperAngle { get; private set; }

        public bool HelixRightHanded { get; private set; }

        public bool PullSymmetric { get; private set; }

        public bool Backwards { get; private set; }

        public bool IsDesigner { get; private set; }

        public bool BothSides { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            return SweepPointCommand.TryCreate(activeWindow, Point, RevolveAxis, Height, Pitch, TaperAngle, HelixRightHanded, PullSymmetric, Backwards, IsDesigner, BothSides);
        }
    }
}
