/*
 * Base class for the click handlers that tools forward to. Each hook (options, escape, hint,
 * guide, validity, rendering) does nothing or accepts by default, so a subclass overrides only
 * what it needs. The only built-in behaviour is calling ResetState, both when a mouse operation is
 * aborted and when HandleClickInSpace sees a click on nothing.
 */
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  public abstract class BaseToolHandler : AbstractClickInteractionHandler, ICustomRender
  {
    protected BaseToolHandler(IInteractionWindow window)
      : base(window)
    {
    }

    public override bool IsEnabled
    {
      get
      {
        return base.IsEnabled;
      }
      set
      {
        if (value == this.IsEnabled)
          return;
        base.IsEnabled = value;
      }
    }

    /// <summary>
    /// Subclass state is cleared before the base aborts, so an aborted operation leaves none of it
    /// behind.
    /// </summary>
    public override bool AbortMouseOperation()
    {
      this.ResetState();
      return base.AbortMouseOperation();
    }

    public virtual void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
    }

    public virtual bool ProcessEscape()
    {
      return false;
    }

    public virtual string Hint
    {
      get
      {
        return string.Empty;
      }
    }

    public virtual void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
    }

    public virtual bool IsValid(OblaLio.IEvaluation target, bool preselection, bool initializing)
    {
      return true;
    }

    protected virtual void ResetState()
    {
    }

    /// <summary>
    /// A null preselection counts as a click in space and returns true as handled. State is reset
    /// only if no non-empty hit exists either. A non-null preselection returns false and leaves
    /// state alone.
    /// </summary>
    protected bool HandleClickInSpace(OblaLio.IEvaluation preselection)
    {
      if (preselection == null)
      {
        if (!this.IsOverObject())
          this.ResetState();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns true at the first non-empty hit in the window's current hit list, and false for an
    /// empty list. The window must implement IHostWindow.
    /// </summary>
    protected bool IsOverObject()
    {
      foreach (SelectionHit selectionHit in ((IHostWindow) this.Window).CurrentHitList)
      {
        if (!selectionHit.IsEmpty)
          return true;
      }
      return false;
    }

    public virtual bool Render(OblaLio.IGraphics graphics, double pixelSize, bool highLight)
    {
      return true;
    }
  }
}
