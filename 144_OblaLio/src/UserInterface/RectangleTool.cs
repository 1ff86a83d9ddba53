/*
 * A rectangle tool fixed to RectangleToolBase's two-point draw mode.
 */
namespace OblaLio.UserInterface {
  internal class RectangleTool : RectangleToolBase {
    public RectangleTool(IInteractionWindow window) : base(window, RectangleDrawMode.TwoPoint) {
    }
  }
}
