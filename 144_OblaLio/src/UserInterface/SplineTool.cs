/*
 * A 3D spline sketch tool with an extra EndSpline command. Changing IsEnabled passes the new
 * state, with the command's execute and update handlers, to UICommandHelper.SetCommandHandlers.
 * Update enables the command only while the click handler reports IsClicked, and execute aborts
 * the handler's current mouse operation. The command is also inserted at the top of the context
 * menu.
 */
namespace OblaLio.UserInterface {
  using OblaLio.UICommands;

  internal class SplineTool : SketchCurveTool {
    public const string EndSplineCommandName = "EndSpline";

    protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler) {
      return new SplineToolOptionsPanel(panel, handler);
    }

    /// <summary>
    /// Constructs a new SplineTool.
    /// </summary>
    public SplineTool(IInteractionWindow window) : base(window) {
      this.SetHandler(new SplineHandler(window));
    }
    public override bool IsEnabled {
      get {
        return base.IsEnabled;
      }
      set {
        // Setting the same state again returns early, so SetCommandHandlers is called only when
        // the state really changes.
        if (value == this.IsEnabled) {
          return;
        }
        // The base flag changes first, then the command handlers follow the new value.
        base.IsEnabled = value;
        UICommandHelper.SetCommandHandlers(EndSplineCommandName,
            new UICommandEventHandler(this.endSplineCommand_Execute),
            this.endSplineCommand_Update,
            value);
      }
    }
    /// <summary>
    /// Gets the name of the command associated with this tool.
    /// </summary>
    public override string CommandName {
      get {
        return "Spline";
      }
    }
    /// <summary>
    /// Returning false keeps an undo from cancelling a spline that is still being drawn.
    /// </summary>
    public override bool UndoCancelsInteraction {
      get {
        return false;
      }
    }
    public override void MenuOpening(MenuEventArgs e) {
      base.MenuOpening(e);
      // Each insert takes the next index, so EndSpline goes to position 0 and a separator to 1,
      // ahead of the items the base added.
      int i = 0;
      e.InsertMenuItem(i++, EndSplineCommandName);
      e.InsertMenuSeparator(i++);
    }
    private void endSplineCommand_Update(object sender, System.EventArgs e) {
      // Both command handlers do nothing while the tool is inactive.
      if (!IsActive) {
        return;
      }
      UICommand command = (UICommand)sender;
      // The handler must implement IClickInteractionHandler, or this cast throws.
      command.Enabled = ((IClickInteractionHandler)this.handler).IsClicked;
    }
    private void endSplineCommand_Execute(object sender, UICommandEventArgs e) {
      if (!IsActive) {
        return;
      }
      ((IInteractionHandler)this.handler).AbortMouseOperation();
    }

    protected override bool Is3DSketchingTool {
      get { return true; }
    }
  }
}
