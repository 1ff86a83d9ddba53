/*
 * A split tool that only supplies SmtBaseSplitTool with an SmtSplitHandler built from the tool.
 */
namespace OblaLio.UserInterface {
  using OblaLio.UICommands;

  internal class SmtSplitTool : SmtBaseSplitTool {
    public SmtSplitTool(IInteractionWindow window) : base(window) {
      this.Handler = new SmtSplitHandler(this);
    }
  }
}
