/*
 * A gusset tool whose handler is built from the tool itself and whose hint is that handler's hint.
 */
namespace OblaLio.UserInterface {
  internal class SmtGussetTool : AbstractSmtBaseTool, IHasToolHints {
    public SmtGussetTool(IInteractionWindow window) : base(window) {
      this.Handler = new SmtGussetHandler(this);
    }
    string IHasToolHints.Hint => base.Handler.Hint;
  }
}
