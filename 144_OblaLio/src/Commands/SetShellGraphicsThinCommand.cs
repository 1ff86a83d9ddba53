using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a window draw shells (sheet bodies) thin. It changes the view, not the model, so it
    /// is no undoable command: the window takes the mode and redraws.
    /// </summary>
    public static class SetShellGraphicsThinCommand
    {
        public static void Execute(IInteractionWindow window)
        {
            if (window == null)
                return;
            window.SetShellGraphics(ShellGraphics.Thin, true);
        }
    }
}
