/*
 * Guides the user through picking a start linear edge, then an end linear edge, then completing a
 * feature, and hands selection checks, hints and step state to a SetBetweenToolHandler. Three
 * static guide commands are wired to this instance's Execute and Update handlers while the tool is
 * enabled, and unwired when it is disabled. Execute sets the handler's step from the clicked
 * command's Tag. Update derives each button's enabled and checked state from that step. Enabling
 * also forwards the window's preselection changes to the handler and pushes the tool as a
 * selection post filter; disabling reverses both.
 */
namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using UICommands;

  internal class SetBetweenTool : WindowTool, ISelectionPostFilter, IHasToolHints, IToolGuide
  {
    private readonly SetBetweenToolHandler handler;
    private static readonly List<UICommand> commands = new List<UICommand>();
    /// <summary>
    /// Static, so every tool instance shares these same command objects; each instance subscribes
    /// to them only while it is enabled.
    /// </summary>
    private static readonly List<UICommand> toolGuideCommands = new List<UICommand>();
    private static readonly UICommand[] selectBetweenEdges;
    private static readonly UICommand[] completeFeature;

    static SetBetweenTool()
    {

      // Each command's Tag holds the step it represents; the Execute and Update handlers cast Tag
      // back to SetBetweenToolStep.
      toolGuideCommands.AddRange(
        selectBetweenEdges = new[]
        {
          new UICommand { CommandName = "SetBetweenToolSelectFromEdge" , Image = Properties.ImageResources.SelectBetweenFromEdge, Enabled = true, Text = Properties.Resources.GDTToolSelectStartLinearEdgeText, Hint = Properties.Resources.GDTToolSelectStartLinearEdgeHint, Tag = SetBetweenToolStep.SelectBetweenFromEdge},
          new UICommand { CommandName = "SetBetweenToolSelectToEdge", Image = Properties.ImageResources.SelectBetweenToEdge, Enabled = true, Text = Properties.Resources.GDTToolSelectEndLinearEdgeText, Hint = Properties.Resources.GDTToolSelectEndLinearEdgeHint, Tag = SetBetweenToolStep.SelectBetweenToEdge},
        });
      toolGuideCommands.AddRange(completeFeature = new[]
      {
        new UICommand { CommandName = "SetBetweenToolCompleteFeature", Image = Properties.ImageResources.Complete32, Text = Properties.Resources.GDTToolOKText, Hint = Properties.Resources.GDTToolCompleteCreatingFeatureHint, Tag = SetBetweenToolStep.CompleteFeature },
      });
    }

    public SetBetweenTool(IInteractionWindow window, IFeatureControlFrame featureControlFrame, string commandName) : base(window)
    {
      handler = new SetBetweenToolHandler(window, featureControlFrame, commandName);
    }

    public bool IsValid(IEvaluation target, bool preselection)
    {
      return handler.IsValid(target, preselection);
    }
    string IHasToolHints.Hint { get { return handler.Hint; } }
    public void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      dialog.AddButtonGroup(selectBetweenEdges, 2, 1);
      dialog.AddButtonGroup(completeFeature, 1, 1);
    }

    public bool Locked { get { return false; } }
    public event EventHandler Reset;
    public void ResetToolGuide()
    {
      if (Reset is object)
        Reset(this, EventArgs.Empty);
    }

    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set
      {
        // Returning on an unchanged value keeps handlers, the preselection event and the post
        // filter from being added twice, which would then need two matching removals.
        if (value == IsEnabled)
          return;
        base.IsEnabled = value;
        EnableHandler(handler, value);
        SetCommandHandlers(value);
        if (value)
        {
          if (InteractionWindow.ActiveWindow is object && Window is object)
          {
            Window.PreselectionChanged += PreselectionChanged;
            ((IHasSelectionPostFilters)Window).PushSelectionPostFilter(this, true); 
          }
        }
        else
        {
          if (InteractionWindow.ActiveWindow is object && Window is object)
          {
            Window.PreselectionChanged -= PreselectionChanged;
            ((IHasSelectionPostFilters)Window).PopSelectionPostFilter(this, true); 
          }
        }
      }
    }

    private void SetCommandHandlers(bool add)
    {
      foreach (var cmd in toolGuideCommands)
      {
        if (add)
        {
          cmd.Execute += SetBetweenToolStep_Execute;
          cmd.Update += SetBetweenToolStep_Update;
        }
        else
        {
          cmd.Execute -= SetBetweenToolStep_Execute;
          cmd.Update -= SetBetweenToolStep_Update;
        }
      }
    }

    private void SetBetweenToolStep_Execute(object sender, UICommandEventArgs e)
    {

      // The commands are shared, so a tool that is not active ignores the click and leaves its
      // handler's step unchanged.
      if (!IsActive)
        return;
      var cmd = (UICommand)sender;
      handler.Step = (SetBetweenToolStep)cmd.Tag;
    }

    private void SetBetweenToolStep_Update(object sender, EventArgs e)
    {
      if (!IsActive)
        return;
      var command = (UICommand)sender;
      if (!(command.Tag is SetBetweenToolStep))
        return;
      var step = (SetBetweenToolStep)command.Tag;
      // The start-edge button is always enabled and is checked while it is the current step.
      if (step == SetBetweenToolStep.SelectBetweenFromEdge)
      {
        command.Enabled = true;
        command.Checked = handler.Step == step;
      }
      else if (step == SetBetweenToolStep.SelectBetweenToEdge)
      {
        // The end-edge button is enabled only while it is already the current step, so the user
        // cannot jump to it from the start-edge step.
        command.Enabled = (handler.Step == step);
        command.Checked = (handler.Step == step);

      }
      else if (step == SetBetweenToolStep.CompleteFeature)
      {
        // The complete button is never shown checked; whether it is enabled is decided by the
        // handler.
        command.Enabled = handler.IsCompleteButtonAllowed;
        command.Checked = false;
      }

    }

    private void PreselectionChanged(object sender, EventArgs e)
    {
      // Passes the current context's preselection to the handler on each change.
      handler.CurrentContextPreselection = ((IHasSelection)CurrentContext).Preselection;
    }

  }

}
