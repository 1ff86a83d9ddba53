using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an ActivateDatumForSketchingCommand: the datum sketched on.
    /// </summary>
    public class ActivateDatumForSketchingCommandInitializer : CommandInitializer
    {
        private readonly IInteractionWindow window;

        public ActivateDatumForSketchingCommandInitializer(IInteractionWindow window, IDatum datumToActivate)
        {
            this.window = window;
            DatumToActivate = datumToActivate;
        }

        /// <summary>The datum sketched on.</summary>
        public IDatum DatumToActivate { get; private set; }

        public override ICommand GetCommand()
        {
            return new ActivateDatumForSketchingCommand(window ?? InteractionWindow.ActiveWindow, DatumToActivate);
        }
    }
}
