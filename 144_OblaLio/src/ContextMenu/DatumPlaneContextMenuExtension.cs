/*
 * Builds a datum's context menu in one of two forms: a super-sketch group that ends the method
 * early, or a default group of pin and annotation-plane items closed by a separator.
 */
using System.Linq;

using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.ContextMenu
{
  [Extension(typeof(IDatum))]
  internal class DatumPlaneContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
      IDatum datum = e.Target as IDatum;
      if (datum == null)
      {
        return;
      }

      int newIndex = 0;

      bool isSuperSketchOnDatum = datum.GetChildren<IDCMSketchCurveContainer>().Any();

      var hasDrawingSketch = datum.GetChildren<ISketch>().Any(item => item.IsDraftingSketch);
      // All four conditions must hold first; the datum must then already hold a super-sketch curve
      // container or be the active window's sketching datum.
      if (License.Instance.IsSuperSketcherEnabled
        && !(InteractionWindow.ActiveWindow is IDrawingWindow)
        && !hasDrawingSketch
        && !DCMDataManagerBase.Instance.IsFeatureTracksSuperSketching)
      {
        if (isSuperSketchOnDatum || (InteractionWindow.ActiveWindow != null && datum.Equals(InteractionWindow.ActiveWindow.ActiveDatumForSketching)))
        {
          e.InsertMenuItem(newIndex++, "EditSuperSketch");
          e.InsertMenuItem(newIndex++, "AdvSk_NewSuperSketch");
          e.InsertMenuItem(newIndex++, "AdvSk_RemoveFacesOnSketchExit");
          e.InsertMenuSeparator(newIndex++);
          return;
        }
      }

      e.InsertMenuItem(newIndex++, "PinDatum");
      e.InsertMenuItem(newIndex++, "ActivateAnnotationPlane");
      // The layout-sketch item appears only when the super-sketcher licence is off.
      if (!License.Instance.IsSuperSketcherEnabled)
      {
        e.InsertMenuItem(newIndex++, "EditLayoutSketch");
      }
      e.InsertMenuSeparator(newIndex++);
    }

    protected override bool CanDelete
    {
      get { return true; }
    }
  }
}
