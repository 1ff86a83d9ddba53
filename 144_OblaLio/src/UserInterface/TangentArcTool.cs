/*
 * A 3D tangent arc tool that always allows attribute selection and shows the No cursor when it
 * finds no curves to work from.
 */
namespace OblaLio.UserInterface {
  using System.Linq;
  using System.Windows.Forms;

  using OblaLio.Sketch;
  using OblaLio.UICommands;

  /// <summary>
  /// Implements a tool for drawing a tangent arc.
  /// </summary>
  internal class TangentArcTool : SketchCurveTool {
    public TangentArcTool(IInteractionWindow interactionWindow) : base(interactionWindow) {
      this.SetHandler(new TangentArcHandler(interactionWindow));
    }

    public override string CommandName {
      get {
        return "TangentArc";
      }
    }

    /// <summary>
    /// Gets the cursor to use for the tool.
    /// </summary>
    public override Cursor Cursor {
      get {
        // Only with the SuperSketcher license, any datum of the current part with a container that
        // has sketch curves counts; the loop stops at the first such datum.
        bool hasActiveSketchCurves = false;
        if (License.Instance.IsSuperSketcherEnabled) {
          foreach (IDatum activeDatumForSketching in CurrentPartHelper.GetCurrentPart(this.Window).GetChildren<IDatum>()) {
            if (activeDatumForSketching.GetChildren<IDCMSketchCurveContainer>().Any((IDCMSketchCurveContainer p) => p.HasAnySketchCurves)) {
              hasActiveSketchCurves = true;
              break;
            }
          }
        }

        // The No cursor needs all three to be empty: no such datum, no curves in active sketches
        // and no section sketches. One curve in an active sketch is enough for the base cursor.
        if (!hasActiveSketchCurves && this.CurrentContext.CurvesInActiveSketches.Count == 0 && this.Window.SectionSketches.Count == 0) {
          return Cursors.No;
        }

        return base.Cursor;
      }
    }
    public override bool? IsSelectionAllowed(CustomSelectionType customSelectionType) {
      // Attribute selection is always allowed; other kinds are left to the base tool.
      if (customSelectionType == CustomSelectionType.Attribute) {
        return true;
      }
      return base.IsSelectionAllowed(customSelectionType);
    }
    protected override bool Is3DSketchingTool {
      get { return true; }
    }
  }
}
