using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows one kind of body only: the Icepak bodies of the window's part are shown and the other bodies hidden, in the window's view.
    /// </summary>
    public sealed class IcepakShowIcepakBodiesCommand : WindowCommand, ICommand
    {
        public IcepakShowIcepakBodiesCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public string Name
        {
            get { return "Show Icepak Bodies"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPart part = CurrentPartHelper.GetRootPart(Window);
            if (part == null)
                return;
            foreach (INominalBody nomBody in part.WalkAllBodies.ToList())
            {
                if (!nomBody.IsDeleted)
                    AppearanceHelper.SetVisible(nomBody, nomBody.IsIcepakBody(), Window.VisualOverrides);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
