/*
 * Provides a drawing-sheet tool whose interaction is run by a CenterLineWorkflowManager created on
 * first use. Enabling or disabling the tool switches that manager's handler too, and Escape is
 * passed to it. Selection by click is blocked while starting a drag is allowed, and the tool can
 * only be invoked when the active window shows a sheet that exists, is not deleted and is not
 * empty.
 */
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  public class CenterLineTool : WindowTool, ICustomSelection
  {
    private CenterLineWorkflowManager workflowManager;

    public CenterLineTool(IInteractionWindow window)
      : base(window)
    {
    }

    public override ToolSectionRequirement SectionRequirement => ToolSectionRequirement.None;

    /// <summary>
    /// Created on first access and kept for the tool's lifetime, so later reads return the same
    /// manager.
    /// </summary>
    public CenterLineWorkflowManager NormalWorkflowManager
    {
      get
      {
        if (this.workflowManager == null)
          this.workflowManager = new CenterLineWorkflowManager(this.Window, (CenterLineTool) this);
        return this.workflowManager;
      }
    }

    public override bool IsEnabled
    {
      get => base.IsEnabled;
      set
      {
        // Returning when the value is unchanged keeps the handler from being enabled or disabled
        // twice.
        if (value == this.IsEnabled)
          return;
        base.IsEnabled = value;
        this.EnableHandler((IInteractionHandler) this.NormalWorkflowManager, value);
      }
    }

    public override bool UndoCancelsInteraction => false;

    public static bool CanBeInvoked
    {
      get
      {
        IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
        return !(sheet == null || sheet.IsDeleted) && !DrawingSheetHelper.IsEmptySheet(sheet);
      }
    }

    public override bool CancelInteraction() => this.NormalWorkflowManager != null && this.NormalWorkflowManager.ProcessEscape();

    /// <summary>
    /// Clicks and selections are refused so that input reaches the workflow manager, and only drag
    /// starts are allowed; other types return null for default handling.
    /// </summary>
    bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
    {
      switch (customSelectionType)
      {
        case CustomSelectionType.FirstClick:
        case CustomSelectionType.Selection:
          return new bool?(false);
        case CustomSelectionType.InitiateDrag:
          return new bool?(true);
        default:
          return new bool?();
      }
    }
  }
}
