using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows one kind of body only: the bodies of the window's part that are not Icepak bodies are shown and the Icepak bodies hidden, in the window's view.
    /// </summary>
    public sealed class IcepakShowNonIcepakBodiesCommand : WindowCommand, ICommand
    {
        public IcepakShowNonIcepakBodiesCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public string Name
        {
            get { return "Show Non-Icepak Bodies"; }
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
                    AppearanceHelper.SetVisible(nomBody, !nomBody.IsIcepakBody(), Window.VisualOverrides);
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
