/*
 * A panel lists the command names it watches and updates its group expansion for a window.
 */
namespace OblaLio.UserInterface
{
    internal interface ICommandUpdateablePanel
    {
        OblaLio.Collections.Set<string> GetCommandsToWatch();
        void UpdatePanelGroupExpansion(IInteractionWindow window);
    }
}
