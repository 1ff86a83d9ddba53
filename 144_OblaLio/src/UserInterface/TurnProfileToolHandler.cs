/*
 * Drives clicks for the turn profile tool. Each start click calls the tool's Click, and later
 * clicks in the same gesture do nothing. A multi-click mouse operation is reported as box select.
 * The handler holds a persistent boolean option that the matching UI command toggles. The
 * command's Execute and Update handlers return early while the handler is inactive, and callers
 * register or remove them through SetCommandHandlers.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  internal class TurnProfileToolHandler : AbstractClickInteractionHandler
  {
    private readonly TurnProfileTool tool;

    public bool ConsiderSpunProtrusions
    {
      get { return considerSpunProtrusions.CurrentValue; }
      set { considerSpunProtrusions.CurrentValue = value; }
    }

    /// <summary>
    /// The persistent option is keyed by the same string as the UI command that toggles it.
    /// </summary>
    public readonly PersistentToolOption<bool> considerSpunProtrusions = new PersistentToolOption<bool>("TurnProfileToolConsiderSpunProtrusions", false, true);

    public TurnProfileToolHandler(IInteractionWindow interactionWindow, TurnProfileTool tool)
      : base(interactionWindow)
    {
      this.tool = tool;
    }

    public override void StartClick(ILine cursorRay)
    {
      tool.Click();
    }

    public override void Click(ILine cursorRay)
    {

    }

    public override MouseOperation MouseOperation
    {
      get
      {
        // Only MultiClick is remapped. Every other base operation passes through unchanged.
        return base.MouseOperation == MouseOperation.MultiClick ? MouseOperation.BoxSelect : base.MouseOperation;
      }
    }

    public void SetCommandHandlers(bool add)
    {
      UICommandHelper.SetCommandHandlers("TurnProfileToolConsiderSpunProtrusions", TurnProfileToolConsiderSpunProtrusions_Execute, TurnProfileToolConsiderSpunProtrusions_Update, add);
    }

    private void TurnProfileToolConsiderSpunProtrusions_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive) return;
      ConsiderSpunProtrusions = !ConsiderSpunProtrusions;
    }

    private void TurnProfileToolConsiderSpunProtrusions_Update(object sender, System.EventArgs e)
    {
      // While the handler is inactive, the command's checked state is left as it was last set.
      if (!IsActive) return;
      ((UICommand)sender).Checked = ConsiderSpunProtrusions;
    }
  }
}
