using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an Icepak fan (<see cref="IcepakFanCommand"/>): the face picked and the
    /// opposing face (a selection point with no target when the fan has one face).
    /// </summary>
    public class IcepakFanCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public IcepakFanCommandInitializer(IInteractionWindow window, SelectionPoint selPointFace, SelectionPoint selOtherPointFace, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelPointFace = selPointFace;
            SelOtherPointFace = selOtherPointFace;
        }

        /// <summary>The face of the fan, as picked.</summary>
        public SelectionPoint SelPointFace { get; private set; }

        /// <summary>The opposing face, as picked; its target is null for a fan of one face.</summary>
        public SelectionPoint SelOtherPointFace { get; private set; }

        public override ICommand GetCommand()
        {
            INominalFace firstFace = SelPointFace.Target as INominalFace;
            if (firstFace == null)
                return null;
            INominalFace secondFace = SelOtherPointFace.Target as INominalFace;
            return new IcepakFanCommand(window ?? InteractionWindow.ActiveWindow, firstFace.Parent.Form.Body, secondFace == null ? null : secondFace.Parent.Form.Body, firstFace, secondFace);
        }
    }
}
