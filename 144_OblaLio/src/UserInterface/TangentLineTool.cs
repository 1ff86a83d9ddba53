/*
 * A 3D tangent line tool that always allows attribute selection and shows the No cursor only when
 * there are no sketch curves and no visible body to work from.
 */
namespace OblaLio.UserInterface {
  using System.Linq;
  using System.Windows.Forms;

  using OblaLio.Sketch;
  using OblaLio.UICommands;

  internal class TangentLineTool : SketchCurveTool {
    public TangentLineTool(IInteractionWindow window)
      : base(window) {
      this.SetHandler(new TangentLineHandler(window));
    }
    /// <summary>
    /// Gets the name of the command associated with this tool.
    /// </summary>
    public override string CommandName {
      get {
        return "TangentLine";
      }
    }
    public override bool? IsSelectionAllowed(CustomSelectionType customSelectionType) {
      // Attribute selection always returns true; other kinds defer to the base tool.
      if (customSelectionType == CustomSelectionType.Attribute) {
        return true;
      }
      return base.IsSelectionAllowed(customSelectionType);
    }
    public override Cursor Cursor {
      get {
        IPart part = CurrentPartHelper.GetRootPart(this.Window);
        // The No cursor needs three failures in turn. There must be no curves in active sketches;
        // there must be no license, no active datum or no sketch curves under it; and there must
        // be no root part or no visible body in it. One visible body alone restores the base
        // cursor.
        if (this.CurrentContext.CurvesInActiveSketches.Count == 0) {
          if (!License.Instance.IsSuperSketcherEnabled || this.Window.ActiveDatumForSketching == null || !this.Window.ActiveDatumForSketching.GetChildren<IDCMSketchCurveContainer>().Any((IDCMSketchCurveContainer p) => p.HasAnySketchCurves)) {
            if (part == null || !this.Window.WalkVisibleBodies(part).Any()) {
              return Cursors.No;
            }
          }
        }
        return base.Cursor;
      }
    }
    protected override bool Is3DSketchingTool {
      get { return true; }
    }
  }
}
