/*
 * A punch tool with a face-filtered pickbox, a named completion command and an options panel title
 * from resources. Its hint is always the face-selection text.
 */
namespace OblaLio.UserInterface {
  using OblaLio.UICommands;

  internal class SmtPunchTool : AbstractSmtBaseTool, IHasToolHints {
    public SmtPunchTool(IInteractionWindow window) : base(window) {
      this.Handler = new SmtPunchHandler(window);
      PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Face);
    }
    protected override string CompleteCommandNameInternal {
      get { return "ToolGuideSmtPunchComplete"; }
    }
    public override string OptionsPanelName {
      get { return global::OblaLio.Properties.Resources.SmtPunchToolOptionsTitle; }
    }
    string IHasToolHints.Hint => global::OblaLio.Properties.Resources.SmtPunchToolSelectFace;
  }
}
