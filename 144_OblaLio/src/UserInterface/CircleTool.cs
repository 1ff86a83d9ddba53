/*
 * Draws circles through a CircleHandler, either as normal or as construction curves. The
 * CircleToolMode constructor turns Construction into 1 and anything else into 0, and the int
 * constructor keeps that choice as a fixed flag and passes it to the handler.
 */
namespace OblaLio.UserInterface {
  using OblaLio.UICommands;

  internal class CircleTool : SketchCurveTool {
    private readonly bool isConstruction;
    public CircleTool(IInteractionWindow interactionWindow, int isConstruction)
      : base(interactionWindow) {
      // Only exactly 1 means construction; 0, 2 or -1 all give normal circles.
      this.isConstruction = isConstruction == 1;
      this.SetHandler(new CircleHandler(interactionWindow, this.isConstruction));
    }

    /// <summary>
    /// The form the sketch commands call: Construction draws construction circles, Normal normal ones.
    /// </summary>
    public CircleTool(IInteractionWindow interactionWindow, CircleToolMode mode)
      : this(interactionWindow, mode == CircleToolMode.Construction ? 1 : 0) {
    }

    public bool IsConstruction {
      get { return this.isConstruction; }
    }
    public override SectionMode SupportedModes {
      get {
        // Construction circles report only SectionMode.Sketch; normal circles keep whatever modes
        // the base tool reports.
        if (isConstruction) {
          return SectionMode.Sketch;
        }
        return base.SupportedModes;
      }
    }
    public override string CommandName {
      get {
        return "Circle";
      }
    }
  }
}
