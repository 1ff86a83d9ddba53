/*
 * An emboss tool that keeps its SmtEmbossHandler in a typed field as well as in Handler, so its
 * properties read Mode without casting. It registers a face-filtered pickbox, and its bucket,
 * control selection and hint all switch between face and edge steps.
 */
namespace OblaLio.UserInterface {
using System.Windows.Forms;
using OblaLio.UICommands;

internal class SmtEmbossTool : AbstractSmtBaseTool, ICustomSelectionBucket, IHasToolHints {
    readonly SmtEmbossHandler embossHandler;

    public SmtEmbossTool(IInteractionWindow window) : base(window) {
      // The chained assignment stores one handler in both places; if Handler is later replaced,
      // the field still points to this one.
      this.Handler = this.embossHandler = new SmtEmbossHandler(window);
      PickboxPlugin.RegisterStandardPickboxPlugin((WindowTool)this, PickBoxFilter.Face);
    }
    protected override string CompleteCommandNameInternal {
      get { return "ToolGuideSmtEmbossComplete"; }
    }
    public override string OptionsPanelName {
      get {
        return global::OblaLio.Properties.Resources.SmtEmbossToolOptionsTitle;
      }
    }

    SelectionBucket ICustomSelectionBucket.NextSelectionBucket {
      get {
        // Face selection fills the primary bucket; any other mode goes to the secondary bucket.
        return this.embossHandler.Mode == SmtEmbossHandler.ToolMode.SelectFaces ? SelectionBucket.Primary : SelectionBucket.Secondary;
      }
    }
    /// <summary>
    /// True when Control is held or the mode is SelectEdges, otherwise false; it never returns
    /// null.
    /// </summary>
    bool? ICustomSelectionBucket.ControlSelection { get => ModifierKeyHelper.IsPressed(Keys.Control) || this.embossHandler.Mode == SmtEmbossHandler.ToolMode.SelectEdges; }
    /// <summary>
    /// Any mode other than SelectFaces shows the edge-selection hint.
    /// </summary>
    string IHasToolHints.Hint => this.embossHandler.Mode == SmtEmbossHandler.ToolMode.SelectFaces ? global::OblaLio.Properties.Resources.SmtEmbossToolSelectFace : global::OblaLio.Properties.Resources.SmtEmbossToolSelectEdges;
  }
}
