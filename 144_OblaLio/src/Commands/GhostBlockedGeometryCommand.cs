using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns the ghosting of blocked geometry on or off (the geometry a blocking holds is drawn
    /// faded while the blocking is shown) and redraws the window.
    /// </summary>
    public class GhostBlockedGeometryCommand : WindowCommand, ICommand
    {
        private readonly bool ghost;

        public GhostBlockedGeometryCommand(IInteractionWindow window, bool ghost)
            : base(window)
        {
            this.ghost = ghost;
        }

        public string Name
        {
            get { return "Ghost Blocked Geometry"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            BlockingVisibility.GhostBlockedGeometry = ghost;
            Window.UpdateScenes();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
