/*
 * A double-wall tool whose selection bucket, control selection and hint all come from the Mode and
 * hint of its SmtDoubleWallHandler, which the properties cast back from Handler.
 */
namespace OblaLio.UserInterface {
  using System.Windows.Forms;

  using OblaLio.UICommands;

  internal class SmtDoubleWallTool : AbstractSmtBaseTool, ICustomSelectionBucket, IHasToolHints {
    public SmtDoubleWallTool(IInteractionWindow window) : base(window) {
      this.Handler = new SmtDoubleWallHandler(window);
    }
    protected override string CompleteCommandNameInternal {
      get { return "ToolGuideSmtDoubleWallComplete"; }
    }
    SelectionBucket ICustomSelectionBucket.NextSelectionBucket {
      get {
        // Edge selection fills the primary bucket; any other mode sends picks to the secondary
        // bucket.
        if (((SmtDoubleWallHandler)this.Handler).Mode != SmtDoubleWallHandler.ToolMode.SelectEdges) {
          return SelectionBucket.Secondary;
        }
        return SelectionBucket.Primary;
      }
    }
    bool? ICustomSelectionBucket.ControlSelection {
      get {
        // Control pressed gives true whatever the mode; without it, only SelectFaces mode gives
        // true.
        if (ModifierKeyHelper.IsPressed( Keys.Control )) {
          return true;
        }
        return ((SmtDoubleWallHandler)this.Handler).Mode == SmtDoubleWallHandler.ToolMode.SelectFaces;
      }
    }
    string IHasToolHints.Hint =>((SmtDoubleWallHandler)this.Handler).GetHint();
  }
}
