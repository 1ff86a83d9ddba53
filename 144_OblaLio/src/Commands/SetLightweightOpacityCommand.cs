using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets how opaque a window draws its lightweight (not loaded) components: an alpha from 0
    /// (clear) to 255 (opaque).
    /// </summary>
    public class SetLightweightOpacityCommand : WindowCommand, ICommand
    {
        private readonly int opacity;

        public SetLightweightOpacityCommand(IInteractionWindow window, int opacity)
            : base(window)
        {
            this.opacity = opacity;
        }

        public static bool Execute(IInteractionWindow window, int opacity)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new SetLightweightOpacityCommand(window, opacity));
        }

        public string Name
        {
            get { return "Lightweight Opacity"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ((IHostWindow)Window).SetLightweightOpacity(opacity, true);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
