/*
 * A rectangle tool fixed to RectangleToolBase's three-point draw mode.
 */
namespace OblaLio.UserInterface {
  internal class ThreePointRectangleTool : RectangleToolBase {
    public ThreePointRectangleTool(IInteractionWindow window) : base(window, RectangleDrawMode.ThreePoint) {
    }
  }
}
