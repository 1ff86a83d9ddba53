namespace OblaLio.UserInterface {
  /// <summary>
  /// Implements a tool for drawing ellipses.
  /// </summary>
  internal class EllipseTool : SketchCurveTool {
    /// <summary>
    /// Ellipse tool; it does not override 3D sketching, so the base setting applies.
    /// </summary>
    public EllipseTool(IInteractionWindow interactionWindow) : base(interactionWindow) {
      this.SetHandler(new EllipseHandler(interactionWindow));
    }

    public override string CommandName {
      get {
        return "Ellipse";
      }
    }
  }
}
