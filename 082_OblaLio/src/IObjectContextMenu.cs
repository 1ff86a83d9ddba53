/*
 * Lets an implementer react to a menu opening and add items for a given evaluation to a selection
 * submenu or to a menu footer.
 */
using System.Windows.Forms;

namespace OblaLio
{
    public interface IObjectContextMenu
    {
        void MenuOpening(MenuEventArgs e);

        /// <summary>
        /// Because index is passed by ref, any change the implementer makes to it is seen by the
        /// caller after the call.
        /// </summary>
        void PopulateSelectionSubmenu(IEvaluation eval, ToolStripMenuItem selectSubmenuItem, ref int index);

        void PopulateMenuFooter(IEvaluation eval, ContextMenuStrip menu, ref int index);
    }
}
