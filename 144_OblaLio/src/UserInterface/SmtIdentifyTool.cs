/*
 * An identify tool started in a mode chosen by the caller. The mode goes to the SmtIdentifyHandler
 * and is also kept in a readonly field for InitialMode.
 */
namespace OblaLio.UserInterface {
  using OblaLio.UICommands;

  internal class SmtIdentifyTool : AbstractSmtBaseTool {
    private readonly SmtIdentifyHandler.ToolMode initialMode;
    public SmtIdentifyTool(IInteractionWindow window, SmtIdentifyHandler.ToolMode mode) : base(window) {
      this.Handler = new SmtIdentifyHandler(window, mode);
      this.initialMode = mode;
      // The face-filtered pickbox is set to the Area face selection method.
      PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Face).OverrideFaceSelectionMethod = PickboxFaceSelectionMethod.Area;
    }

    public SmtIdentifyHandler.ToolMode InitialMode {
      get { return this.initialMode; }
    }
    protected override string CompleteCommandNameInternal {
      get { return "ToolGuideSmtIdentifyComplete"; }
    }
  }
}
