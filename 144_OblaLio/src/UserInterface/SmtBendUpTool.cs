/*
 * A bend-up tool built on the split base that handles tool completion itself through a UI command
 * whose name is stored in the constructor. Its selection-bucket and control-selection answers come
 * from its SmtBendUpHandler, which is built from the tool rather than the window.
 */
namespace OblaLio.UserInterface {
  using OblaLio.UICommands;

  internal class SmtBendUpTool : SmtBaseSplitTool, ISupportToolComplete, ICustomSelectionBucket {
    private string completeCommandName;

    public SmtBendUpTool(IInteractionWindow window) : base(window) {
      this.Handler = new SmtBendUpHandler(this);
      this.completeCommandName = "ToolGuideSmtBendUpComplete";
    }

    /// <summary>
    /// CanComplete asks the UI command manager whether the stored command is enabled, and Complete
    /// runs it, so both depend on the name set in the constructor.
    /// </summary>
    bool ISupportToolComplete.CanComplete => UICommandManager.Instance.IsUICommandEnabled(this.completeCommandName, true);
    void ISupportToolComplete.Complete() => UICommandManager.Instance.ExecuteUICommand(this.completeCommandName, false);
    string ISupportToolComplete.CompleteCommandName => this.completeCommandName;
    /// <summary>
    /// These casts require Handler to still be the SmtBendUpHandler set in the constructor; any
    /// other handler throws.
    /// </summary>
    SelectionBucket ICustomSelectionBucket.NextSelectionBucket => ((SmtBendUpHandler)this.Handler).NextSelectionBucket;
    bool? ICustomSelectionBucket.ControlSelection => ((SmtBendUpHandler)this.Handler).ControlSelection;
    /// <summary>
    /// A sticky selection always passes; otherwise the handler's AllowPickbox decides.
    /// </summary>
    private bool IsValidSingleBody(bool isSticky) => isSticky || ((SmtBendUpHandler)this.Handler).AllowPickbox;
  }
}
