
/*
 * Puts the pin command first in a datum line's context menu, and adds the mirror toggle just below
 * it only while super-sketching is in progress.
 */
namespace OblaLio.ContextMenu
{
  [Extension(typeof(IDatumLine))]
  internal class DatumLineContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
      int newIndex = 0;

      e.InsertMenuItem(newIndex++, "PinDatum");

      if (UserInterface.Session.ApplicationContext.SuperSketchContext.IsSuperSketching())
      {
        e.InsertMenuItem(newIndex++, "ToggleMirror");
      }
    }

    protected override bool CanDelete
    {
      get { return true; }
    }
  }
}
