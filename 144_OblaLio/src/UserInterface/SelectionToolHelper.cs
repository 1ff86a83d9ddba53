/*
 * Switches a window to the selection tool. The host behavior gets the first chance, and otherwise
 * a normal-mode selection tool command runs.
 */
using OblaLio.Commands;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    static class SelectionToolHelper
    {
        public static void SetSelectTool(IInteractionWindow window)
        {
            IHostBehavior hostBehavior = OblaLio.ApplicationHelper.Instance.HostBehavior;
            // A missing host, or one returning false, falls through to the built-in tool.
            if (hostBehavior != null && hostBehavior.SetSelectTool(window.Id))
                return;
            SetToolCommand.Execute(window, new SelectionTool(window, SelectionToolMode.Normal),
              UICommandManager.Instance.GetUICommand("Select").Text, SetToolOperation.Default);
        }
    }
}
