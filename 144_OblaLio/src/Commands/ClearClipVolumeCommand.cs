using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Removes the window's clip view.
    /// </summary>
    public class ClearClipVolumeCommand : WindowCommand, ICommand
    {
        public ClearClipVolumeCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public static bool Execute(IInteractionWindow window)
        {
            if (window == null || !window.IsClipViewSet)
                return false;
            return Session.Current.ExecuteCommand(new ClearClipVolumeCommand(window));
        }

        public string Name
        {
            get { return "Clear Clip View"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (Window.IsClipViewSet)
                Window.ClearClipView();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
