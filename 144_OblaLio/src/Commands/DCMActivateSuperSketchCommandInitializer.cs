using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DCMActivateSuperSketchCommand: the sketch activated.
    /// </summary>
    public class DCMActivateSuperSketchCommandInitializer : CommandInitializer
    {
        private readonly IInteractionWindow window;

        public DCMActivateSuperSketchCommandInitializer(IInteractionWindow window, IDCMSketchCurveContainer containerToActivate)
        {
            this.window = window;
            ContainerToActivate = containerToActivate;
        }

        /// <summary>The sketch activated.</summary>
        public IDCMSketchCurveContainer ContainerToActivate { get; private set; }

        public override ICommand GetCommand()
        {
            return new DCMActivateSuperSketchCommand(InteractionWindow.ActiveWindow ?? window, ContainerToActivate);
        }
    }
}
