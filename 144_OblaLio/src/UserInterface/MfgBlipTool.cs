/*
 * Specializes the generic fix tool for MfgBlipHandler, passing the window through.
 */
namespace OblaLio.UserInterface
{
    internal class MfgBlipTool : BaseFixTool<MfgBlipHandler>
    {
        public MfgBlipTool(IInteractionWindow window)
            : base(window) { }
    }
}
