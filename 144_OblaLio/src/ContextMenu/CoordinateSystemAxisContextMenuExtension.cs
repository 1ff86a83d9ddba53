/*
 * Registers a context-menu extension for coordinate system axes that inserts no items and reports
 * CanDelete as true.
 */
using System.Windows.Forms;

namespace OblaLio.ContextMenu
{
  [Extension(typeof(ICoordinateSystemAxis))]
  internal class CoordinateSystemAxisContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
    }

    protected override bool CanDelete
    {
      get { return true; }
    }
  }
}
