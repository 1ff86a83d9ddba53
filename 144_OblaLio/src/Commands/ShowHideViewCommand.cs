using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows or hides everything in the window's view: every object of the window's design that
    /// carries a visibility is made visible or hidden through the window's visual overrides (the
    /// Show All and Hide All commands of the view).
    /// </summary>
    public sealed class ShowHideViewCommand : WindowCommand, ICommand
    {
        private readonly bool show;

        public ShowHideViewCommand(IInteractionWindow window, bool show)
            : base(window)
        {
            this.show = show;
        }

        /// <summary>Shows (show) or hides everything in the window; false when there is no window or it failed.</summary>
        public static bool Execute(IInteractionWindow window, bool show)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new ShowHideViewCommand(window, show));
        }

        public string Name
        {
            get { return show ? "Show All" : "Hide All"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IHasVisualOverride overrides = Window.RootContext.VisualOverrides;
            foreach (IHasVisibility eval in ShowAllCommand.WalkDesign(Window, e => true).OfType<IHasVisibility>().ToList())
            {
                if (AppearanceHelper.IsVisible(eval, overrides) != show)
                    AppearanceHelper.SetVisible(eval, show, overrides);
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
