/*
 * A 3D sketching tool for three-point arcs, with all drawing done by a ThreePointArcHandler.
 */
namespace OblaLio.UserInterface {
  internal class ThreePointArcTool : SketchCurveTool {
    public ThreePointArcTool(IInteractionWindow interactionWindow) : base(interactionWindow) {
      this.SetHandler(new ThreePointArcHandler(interactionWindow));
    }
    public override string CommandName {
      get {
        return "ThreePointArc";
      }
    }
    protected override bool Is3DSketchingTool {
      get { return true; }
    }
  }
}
