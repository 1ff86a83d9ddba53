/*
 * Inserts ShowHoleChart, ShowHoleTable and a separator at positions 0, 1 and 2 when a window is
 * active.
 */
using OblaLio.UserInterface;

namespace OblaLio.ContextMenu
{
    internal static class HoleTableContextMenuExtensionHelper
    {
        public static void MenuOpening(MenuEventArgs e)
        {
            var pos = 0;
            if (InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            e.InsertMenuItem(pos++, "ShowHoleChart");
            e.InsertMenuItem(pos++, "ShowHoleTable");
            e.InsertMenuSeparator(pos++);
        }
    }
}
