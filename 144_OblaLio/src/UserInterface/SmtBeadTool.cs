/*
 * A sheet-metal bead tool that registers an edge-filtered pickbox, hands interaction to an
 * SmtBeadHandler and shows that handler's hint.
 */
namespace OblaLio.UserInterface {
  internal class SmtBeadTool : AbstractSmtBaseTool, IHasToolHints {
    public SmtBeadTool(IInteractionWindow window) : base(window) {
      PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Edge);
      this.Handler = new SmtBeadHandler(window);
    }
    protected override string CompleteCommandNameInternal {
      get { return "ToolGuideSmtCreateBeadComplete"; }
    }
    string IHasToolHints.Hint => this.Handler.Hint;
  }
}
