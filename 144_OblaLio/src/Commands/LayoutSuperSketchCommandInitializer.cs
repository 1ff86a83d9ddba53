using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a LayoutSuperSketchCommand: the sketch and whether it is made a layout sketch.
    /// </summary>
    public class LayoutSuperSketchCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public LayoutSuperSketchCommandInitializer(IInteractionWindow window, IDCMSketchCurveContainer container, bool layout, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Container = container;
            Layout = layout;
            Name = "Layout Sketch";
        }

        /// <summary>The sketch changed.</summary>
        public IDCMSketchCurveContainer Container { get; private set; }

        /// <summary>Whether the sketch is made a layout sketch.</summary>
        public bool Layout { get; private set; }

        public override ICommand GetCommand()
        {
            return new LayoutSuperSketchCommand(InteractionWindow.ActiveWindow ?? window, Container, Layout);
        }
    }
}
