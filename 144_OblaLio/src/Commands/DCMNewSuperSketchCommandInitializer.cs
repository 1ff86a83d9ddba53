using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DCMNewSuperSketchCommand: the datum the new sketch is made on.
    /// </summary>
    public class DCMNewSuperSketchCommandInitializer : CommandInitializer
    {
        private readonly IInteractionWindow window;

        public DCMNewSuperSketchCommandInitializer(IInteractionWindow window, IDatum datumToAddSketch)
        {
            this.window = window;
            DatumToAddSketch = datumToAddSketch;
        }

        /// <summary>The datum the new sketch is made on.</summary>
        public IDatum DatumToAddSketch { get; private set; }

        public override ICommand GetCommand()
        {
            return new DCMNewSuperSketchCommand(InteractionWindow.ActiveWindow ?? window, DatumToAddSketch);
        }
    }
}
