/*
 * Sends the context menu opening for both block instances and their handles to one shared helper,
 * so both targets get the same menu and any change belongs in
 * BlockInstanceContextMenuExtensionHelper.
 */
using OblaLio.Annotations;
using System.Windows.Forms;

namespace OblaLio.ContextMenu
{
    [Extension(typeof(IBlockInstance))]
    internal class BlockInstanceContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            BlockInstanceContextMenuExtensionHelper.MenuOpening(e);
        }
    }

    [Extension(typeof(IBlockInstanceHandle))]
    internal class BlockInstanceHandleContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            BlockInstanceContextMenuExtensionHelper.MenuOpening(e);
        }
    }
}
