using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows or hides a window's lightweight (not loaded) components.
    /// </summary>
    public class ShowLightweightCommand : WindowCommand, ICommand
    {
        private readonly bool show;

        public ShowLightweightCommand(IInteractionWindow window, bool show)
            : base(window)
        {
            this.show = show;
        }

        public static bool Execute(IInteractionWindow window, bool show)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new ShowLightweightCommand(window, show));
        }

        public string Name
        {
            get { return "Show Lightweight Components"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ((IHostWindow)Window).SetShowLightweight(show, true);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
