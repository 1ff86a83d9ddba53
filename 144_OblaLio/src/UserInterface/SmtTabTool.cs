/*
 * A tab tool that hands interaction to an SmtTabHandler, names a completion command and shows the
 * handler's hint.
 */
namespace OblaLio.UserInterface {
  internal class SmtTabTool : AbstractSmtBaseTool, IHasToolHints {
    public SmtTabTool(IInteractionWindow window) : base(window) {
      this.Handler = new SmtTabHandler(window);
    }
    protected override string CompleteCommandNameInternal {
      get { return "ToolGuideSmtTabComplete"; }
    }
    string IHasToolHints.Hint => base.Handler.Hint;
  }
}
