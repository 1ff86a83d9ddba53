using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// tool for fixing duplicate bodies, sketch edges, and nominal edges
    /// </summary>
    internal class FixDuplicatesTool : BaseFixTool<FixDuplicatesHandler>
    {
        /// <summary>
        /// constructs the tool and its handler
        /// </summary>
        public FixDuplicatesTool(IInteractionWindow window) : base(window)
        {

        }
    }
}
