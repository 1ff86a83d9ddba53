/*
 * Rotation handle for beam orientation that draws through DoRender with its final flag true. While
 * OrientBeamTool is active, a double-click turns the handle by π/2, or by -π/2 with Shift held;
 * triple-clicks are not handled.
 */
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  internal class BeamOrientHandle : RotateHandle,  IMultipleClickInteractionHandler, IInteractionHandler, IDrag
  {
    public BeamOrientHandle(IInteractionWindow window, ICircle circle, IPlane snapPlane, HandleAxis handleAxis)
      : base(window, circle, snapPlane, handleAxis)
    {
    }

    public override bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      return DoRender(render, pixelSize, highLight, true);
    }

    bool IMultipleClickInteractionHandler.DoubleClick(MouseEventArgs e)
    {
      // With no window or another active tool, false leaves the double-click unhandled.
      if ((Window != null ? Window.ActiveTool as OrientBeamTool : null) == null)
      {
        return false;
      }

      if (ModifierKeyHelper.IsPressed(Keys.Shift))
      {
        GoToRelativeValue(-System.Math.PI/2);
      }
      else
      {
        GoToRelativeValue(System.Math.PI/2);
      }

      return true;
    }

    bool IMultipleClickInteractionHandler.TripleClick(MouseEventArgs e)
    {
      return false;
    }
  }
}
