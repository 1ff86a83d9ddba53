/*
 * A hinge tool that gives interaction to an SmtHingeHandler, names a completion command and shows
 * the handler's hint.
 */
namespace OblaLio.UserInterface {
  internal class SmtHingeTool : AbstractSmtBaseTool, IHasToolHints {
    public SmtHingeTool(IInteractionWindow window) : base(window) {
      this.Handler = new SmtHingeHandler(window);
    }
    protected override string CompleteCommandNameInternal {
      get { return "ToolGuideSmtHingeComplete"; }
    }
    string IHasToolHints.Hint => base.Handler.Hint;
  }
}
