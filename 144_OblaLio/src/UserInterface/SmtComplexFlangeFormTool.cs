/*
 * A complex flange form tool whose selection behaviour follows the Mode of its
 * SmtComplexFlangeFormHandler. The handler is set once in the constructor, and each property casts
 * it back to read Mode or the hint.
 */
namespace OblaLio.UserInterface {
  using System.Windows.Forms;

  internal class SmtComplexFlangeFormTool : AbstractSmtBaseTool, ICustomSelectionBucket, IHasToolHints {
    public SmtComplexFlangeFormTool(IInteractionWindow window) : base(window) {
      this.Handler = new SmtComplexFlangeFormHandler(window);
    }
    protected override string CompleteCommandNameInternal {
      get { return "ToolGuideSmtComplexFlangeFormComplete"; }
    }
    SelectionBucket ICustomSelectionBucket.NextSelectionBucket {
      get {
        // Only SelectEdges mode uses the primary bucket; every other mode uses the secondary one.
        if (((SmtComplexFlangeFormHandler)this.Handler).Mode != SmtComplexFlangeFormHandler.ToolMode.SelectEdges) {
          return SelectionBucket.Secondary;
        }
        return SelectionBucket.Primary;
      }
    }
    bool? ICustomSelectionBucket.ControlSelection {
      get {
        // A held Control key always forces control selection; otherwise it is true only in
        // SelectFaces mode and false in every other mode, never null.
        if (ModifierKeyHelper.IsPressed(Keys.Control)) {
          return true;
        }
        return ((SmtComplexFlangeFormHandler)this.Handler).Mode == SmtComplexFlangeFormHandler.ToolMode.SelectFaces;
      }
    }
    string IHasToolHints.Hint => ((SmtComplexFlangeFormHandler)this.Handler).GetHint();
  }
}
