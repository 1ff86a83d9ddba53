/*
 * Puts block items at the top of a context menu. Nothing is added when no window is active or the
 * create-block tool is running. Otherwise ExplodeGroup and EditSelectedBlock are each inserted at
 * the next position from 0, but only when allowed.
 */
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.ContextMenu
{
    internal static class BlockInstanceContextMenuExtensionHelper
    {
        public static void MenuOpening(MenuEventArgs e)
        {
            var pos = 0;

            var window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }

            var activeTool = window.ActiveTool;
            if (activeTool is CreateBlockTool)
            {
                return;
            }

            if (ExplodeGroupCommand.CanExplodeAll(window))
            {
                e.InsertMenuItem(pos++, "ExplodeGroup");
            }

            if (BlockUIHelper.IsEditSelectedBlockCommandEnabled(out var _))
            {
                e.InsertMenuItem(pos++, "EditSelectedBlock");
            }
        }
    }
}
