namespace OblaLio.UserInterface {
  /// <summary>
  /// Implements a tool for drawing a circular arc "swept" out by the angle
  /// between two points from a center point as defined by <see cref="SweepArcHandler"/>.
  /// </summary>
  internal class SweepArcTool : SketchCurveTool {
    /// <summary>
    /// Sweep arc tool that keeps the base 3D sketching setting.
    /// </summary>
    public SweepArcTool(IInteractionWindow interactionWindow) : base(interactionWindow) {
      this.SetHandler(new SweepArcHandler(interactionWindow));
    }
    public override string CommandName {
      get {
        return "SweepArc";
      }
    }
  }
}
