/*
 * For any non-null datum axis target, inserts the create and remove coaxial group commands at the
 * top, followed by a separator.
 */
using System.Windows.Forms;

namespace OblaLio.ContextMenu
{
  [Extension(typeof(IDatumAxis))]
  internal class DatumAxisContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
      if (e.Target == null)
        return;


      int newIndex = 0;

      e.InsertMenuItem(newIndex++, "CreateCoaxialGroup");
      e.InsertMenuItem(newIndex++, "RemoveCoaxialGroup");

      e.InsertMenuSeparator(newIndex++);

    }
  }
}
