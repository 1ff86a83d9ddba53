using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a window draw shells (sheet bodies) thick. It changes the view, not the model, so it
    /// is no undoable command: the window takes the mode and redraws.
    /// </summary>
    public static class SetShellGraphicsThickCommand
    {
        public static void Execute(IInteractionWindow window)
        {
            if (window == null)
                return;
            window.SetShellGraphics(ShellGraphics.Thick, true);
        }
    }
}
