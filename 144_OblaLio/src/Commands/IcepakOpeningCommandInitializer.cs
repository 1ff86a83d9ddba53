using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays Icepak openings at a face (<see cref="IcepakOpeningCommand"/>): the
    /// face as picked.
    /// </summary>
    public class IcepakOpeningCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public IcepakOpeningCommandInitializer(IInteractionWindow window, SelectionPoint selNomFace, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelNomFace = selNomFace;
        }

        /// <summary>The face, as picked.</summary>
        public SelectionPoint SelNomFace { get; private set; }

        public override ICommand GetCommand()
        {
            INominalFace face = SelNomFace.Target as INominalFace;
            return face == null ? null : new IcepakOpeningCommand(window ?? InteractionWindow.ActiveWindow, face);
        }
    }
}
