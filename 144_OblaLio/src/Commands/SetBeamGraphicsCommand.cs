using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets how a window draws beams (as wires or shaded). It changes the view, not the model,
    /// so it is no undoable command: the window takes the mode and redraws.
    /// </summary>
    public static class SetBeamGraphicsCommand
    {
        public static void Execute(IInteractionWindow window, BeamGraphics beamGraphics)
        {
            if (window == null)
                return;
            window.SetBeamGraphics(beamGraphics, true);
        }
    }
}
