/*
 * Lets the user pick nominal bodies, parts or components and then runs a CopyEdgesCommand when the
 * tool-guide complete command fires. While the handler is enabled, it raises face hits in the
 * preselection list to their bodies, and it registers Execute and Update handlers for the complete
 * command. Update enables the command only while the current selection holds at least one of the
 * three accepted kinds. When the command succeeds, the selection is replaced by the sketch curves
 * it produced.
 */
using System;
using System.Collections.Generic;

using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;
using CollectionHelper = OblaLio.Collections.CollectionHelper;

namespace OblaLio.UserInterface
{
  class CopyEdgesHandler : BaseToolHandler, IHasToolHints
  {
    public CopyEdgesHandler(IInteractionWindow window)
      : base(window)
    {
    }

    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set
      {
        // Subscribing on enable and unsubscribing on disable keeps the preselection hook attached
        // only while the tool is active. The command handlers follow the same flag.
        if (value)
          Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
        else
          Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;

        base.IsEnabled = value;
        SetCommandHandlers(value);
      }
    }

    public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCopyEdgesComplete"));
    }

    protected List<IEvaluation> targets = new List<IEvaluation>();

    public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
    {
      // The preselection and initializing flags are ignored, so the same three kinds are accepted
      // in every phase.
      if (target is INominalBody || target is IPart || target is IComponent)
        return true;
      return false;
    }

    public override void StartClick(ILine cursorRay)
    {
      Window.HandleSelection(Window.RootContext);
    }

    public override string Hint
    {
      get
      {
        // Only selected nominal bodies switch the hint to the completion text. A selection of
        // parts or components alone keeps the select-bodies hint, even though the complete command
        // is enabled for it.
        if (this.CurrentContext.FilterSelection<INominalBody>().Count > 0)
          return HintResources.CopyEdgesComplete;
        return HintResources.CopyEdgesSelectBodies;
      }
    }

    #region Implement strategy once statement is established

    private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
    {
      ToolHelper.UpselectFacesToBodies(e);
    }

    private void ExecuteCommand()
    {
      CopyEdgesCommand command = new CopyEdgesCommand(Window);
      // ExecuteCommand returns true only on success. Only then is the selection replaced, with
      // each created sketch curve converted to an IEvaluation.
      if (Session.Current.ExecuteCommand(command))
      {
        ICollection<IEvaluation> sel = CollectionHelper.ConvertAll<OblaLio.Sketch.ISketchCurve, IEvaluation>(command.SketchCurves);
        CurrentContext.Selection = sel;
      }
    }

    private void SetCommandHandlers(bool add)
    {
      UICommandHelper.SetCommandHandlers("ToolGuideCopyEdgesComplete", ToolGuideCopyEdgesComplete_Execute, ToolGuideCopyEdgesComplete_Update, add);
    }

    private void ToolGuideCopyEdgesComplete_Execute(object sender, UICommandEventArgs e)
    {
      ExecuteCommand();
    }

    /// <summary>
    /// Runs when the UI refreshes command state. Any one of the three filtered counts being above
    /// zero is enough to enable the button.
    /// </summary>
    private void ToolGuideCopyEdgesComplete_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Enabled = CurrentContext.FilterSelection<INominalBody>().Count > 0 || CurrentContext.FilterSelection<IPart>().Count > 0 || CurrentContext.FilterSelection<IComponent>().Count > 0;
    }
    #endregion
  }
}
