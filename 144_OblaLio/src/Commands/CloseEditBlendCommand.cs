using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Ends the blend edit of a window (EditBlend.CloseEditBlend: clears the selection and the
    /// edit data, as an undoable step).
    /// </summary>
    public class CloseEditBlendCommand : WindowCommand, ICommand
    {
        public CloseEditBlendCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public static bool Execute(IInteractionWindow window)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new CloseEditBlendCommand(window));
        }

        public string Name
        {
            get { return "Close Edit Blend"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            EditBlend.CloseEditBlend(Window);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
