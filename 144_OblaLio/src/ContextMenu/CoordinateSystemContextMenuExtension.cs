/*
 * For coordinate system targets, puts the snap-objects-to-origin command at the top of the context
 * menu, and reports CanDelete as true.
 */
using System.Windows.Forms;

namespace OblaLio.ContextMenu
{
  [Extension(typeof(ICoordinateSystem))]
  internal class CoordinateSystemContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
      if (!(e.Target is ICoordinateSystem))
        return;
      int newIndex = 0;
      e.InsertMenuItem(newIndex++, "SnapObjectsToOrigin");
    }

    protected override bool CanDelete
    {
      get { return true; }
    }
  }
}
