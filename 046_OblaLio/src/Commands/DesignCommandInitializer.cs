/*
 * Abstract base for design command initializers that only passes the window to
 * WindowCommandInitializer.
 */
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public abstract class DesignCommandInitializer : WindowCommandInitializer
    {
        public DesignCommandInitializer(IInteractionWindow window) : base(window)
        {
        }
    }
}
