using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AddLayoutCurvesCommand: the datum whose sketches show (or stop
    /// showing) their layout curves, and which of the two.
    /// </summary>
    public class AddLayoutCurvesCommandInitializer : CommandInitializer
    {
        private readonly IInteractionWindow window;

        public AddLayoutCurvesCommandInitializer(IInteractionWindow window, IDatum layoutDatum, bool enable)
        {
            this.window = window;
            LayoutDatum = layoutDatum;
            Enable = enable;
        }

        /// <summary>The datum whose sketches change.</summary>
        public IDatum LayoutDatum { get; private set; }

        /// <summary>Whether the sketches add layout curves.</summary>
        public bool Enable { get; private set; }

        public override ICommand GetCommand()
        {
            return new AddLayoutCurvesCommand(window ?? InteractionWindow.ActiveWindow, LayoutDatum, Enable);
        }
    }
}
