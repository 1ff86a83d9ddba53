/*
 * For datum points, inserts just the pin command at the top of the context menu and reports
 * CanDelete as true.
 */
using System.Windows.Forms;

namespace OblaLio.ContextMenu
{
  [Extension(typeof(IDatumPoint))]
  internal class DatumPointContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
      int newIndex = 0;

      e.InsertMenuItem(newIndex++, "PinDatum");
    }

    protected override bool CanDelete
    {
      get { return true; }
    }
  }
}
