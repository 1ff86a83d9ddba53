/*
 * A fix tool for bad faces that adds nothing to the base fix tool.
 */
namespace OblaLio.UserInterface
{
    internal class FixBadFacesTool : BaseFixTool<FixBadFacesHandler>
    {
        public FixBadFacesTool(IInteractionWindow window) : base(window)
        {

        }
    }
}
