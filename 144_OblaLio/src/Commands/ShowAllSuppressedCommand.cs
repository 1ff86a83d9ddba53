using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows or hides every object of the window's design that is suppressed for physics, through
    /// the window's visual overrides.
    /// </summary>
    public sealed class ShowAllSuppressedCommand : WindowCommand, ICommand
    {
        private readonly bool show;

        public ShowAllSuppressedCommand(IInteractionWindow window, bool show)
            : base(window)
        {
            this.show = show;
        }

        /// <summary>Shows (show true) or hides every suppressed object in the window.</summary>
        public static bool Execute(IInteractionWindow window, bool show)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new ShowAllSuppressedCommand(window, show));
        }

        public string Name
        {
            get { return this.show ? "Show All Suppressed" : "Hide All Suppressed"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IHasVisualOverride overrides = Window.RootContext.VisualOverrides;
            List<IHasVisibility> suppressed = ShowAllCommand.WalkDesign(Window, e => true)
                .Where(e => e.IsSuppressed()).OfType<IHasVisibility>().ToList();
            foreach (IHasVisibility eval in suppressed)
            {
                if (AppearanceHelper.IsVisible(eval, overrides) != this.show)
                    AppearanceHelper.SetVisible(eval, this.show, overrides);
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
