namespace OblaLio.UserInterface {
  using System.Collections.Generic;

  using OblaLio.UICommands;

  /// <summary>
  /// Implements a tool for drawing circles through three points
  /// </summary>
  internal class ThreePointCircleTool : SketchCurveTool {
    public ThreePointCircleTool(IInteractionWindow interactionWindow)
      : base(interactionWindow) {
      this.SetHandler(new ThreePointCircleHandler(interactionWindow));
    }

    /// <summary>
    /// Implement this method to return the name of the command that
    /// is to be executed to invoke this tool.
    /// </summary>
    public override string CommandName {
      get {
        return "ThreePointCircle";
      }
    }

    /// <summary>
    /// Relabels the segment option as the arc label before yielding it, so the label is already set
    /// when the option appears.
    /// </summary>
    protected override IEnumerable<string> GetSpecificOptions() {
      this.OverrideLabel("ThreePointCircleSegment", global::OblaLio.Properties.Resources.DrawArc);
      yield return "ThreePointCircleSegment";
    }

    /// <summary>
    /// Passes through to the handler's SegmentMode; the cast assumes the handler set in the
    /// constructor.
    /// </summary>
    public bool SegmentMode {
      get {
        return ((ThreePointCircleHandler)this.handler).SegmentMode;
      }
      set {
        ((ThreePointCircleHandler)this.handler).SegmentMode = value;
      }
    }

    /// <summary>
    /// Creates the options panel associated with this tool.
    /// </summary>
    protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler) {
      return new ThreePointCircleOptionsPanel(panel, handler);
    }
    /// <summary>
    /// Retrieves the name of the options panel associated with this tool.
    /// </summary>
    public override string OptionsPanelName {
      get { return global::OblaLio.Properties.Resources.ThreePointCircleOptions; }
    }
    /// <summary>
    /// Registers or removes the segment toggle together with the base commands, according to
    /// enable.
    /// </summary>
    protected override void InitializeCommands(bool enable) {
      base.InitializeCommands(enable);
      UICommandHelper.SetCommandHandlers(
        "ThreePointCircleSegment",
        new UICommandEventHandler(this.OnThreePointCircleSegment),
        new System.EventHandler(this.UpdateThreePointCircleSegment),
        enable);
    }
    /// <summary>
    /// Each run of the command flips between full circle and segment drawing.
    /// </summary>
    private void OnThreePointCircleSegment(object sender, UICommandEventArgs e) {
      this.SegmentMode = !this.SegmentMode;
    }
    /// <summary>
    /// The toggle is always enabled, and its checked state mirrors SegmentMode.
    /// </summary>
    private void UpdateThreePointCircleSegment(object sender, System.EventArgs e) {
      UICommand command = (UICommand)sender;
      command.Enabled = true;
      command.Checked = this.SegmentMode;
    }

    protected override bool Is3DSketchingTool {
      get { return true; }
    }
  }
}
