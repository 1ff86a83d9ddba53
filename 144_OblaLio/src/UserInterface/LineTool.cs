/*
 * A line tool that passes the window and a fixed 0 to LineToolBase.
 */
namespace OblaLio.UserInterface {
  internal class LineTool : LineToolBase {
    public LineTool(IInteractionWindow window) : base(window, 0) {
    }
  }
}
