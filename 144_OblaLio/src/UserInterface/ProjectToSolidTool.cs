namespace OblaLio.UserInterface
{
  using OblaLio;

  /// <summary>
  /// Defines the <see cref="ProjectToSolidTool" />
  /// </summary>
  internal class ProjectToSolidTool : WindowTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IToolGuide, IHasToolHints, ISupportToolComplete, IOverrideNoteToolActivation
  {
    /// <summary>
    /// Defines the handler
    /// </summary>
    private readonly ProjectToSolidHandler handler;

    public ProjectToSolidTool(IInteractionWindow window)
      : base(window)
    {
      this.handler = new ProjectToSolidHandler(window);
    }

    /// <summary>
    /// Defines the completeCommandName
    /// </summary>
    private string completeCommandName;

    /// <summary>
    /// Gets the CommandName
    /// </summary>
    public string CommandName
    {
      get { return "ProjectToSolid"; }
    }

    /// <summary>
    /// Gets the ToolState
    /// </summary>
    public string ToolState
    {
      get { return ""; }
    }

    #region IHasExpandedHudViewModelInfo Members

    /// <summary>
    /// Gets the GestureHints
    /// </summary>
    public System.Collections.Generic.IList<OblaLio.UICommands.UICommand> GestureHints { get; private set; }

    /// <summary>
    /// Gets or sets a value indicating whether IsExpanded
    /// </summary>
    public bool IsExpanded { get; set; }

    /// <summary>
    /// The InitializeExtendedOptions
    /// </summary>
    /// <param name="extended">The extended<see cref="IDynamicToolOptionsPanel"/></param>
    /// <param name="enable">The enable<see cref="bool"/></param>
    public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
    {
    }

    /// <summary>
    /// The InitializePrimaryOptions
    /// </summary>
    /// <param name="primaryOptionsPanel">The primaryOptionsPanel<see cref="IDynamicToolOptionsPanel"/></param>
    /// <param name="enable">The enable<see cref="bool"/></param>
    public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
    {
      // nothing to do
    }

    /// <summary>
    /// The InitializeExpandedOptions
    /// </summary>
    /// <param name="expandedOptionsPanel">The expandedOptionsPanel<see cref="IDynamicToolOptionsPanel"/></param>
    /// <param name="enable">The enable<see cref="bool"/></param>
    public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
    {
      if (enable)
      {
        var optionsGroup = expandedOptionsPanel.CreateGroup(true);

        var targetOptionsStackStack = optionsGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);

        targetOptionsStackStack.SubItems.Add(optionsGroup.CreateButton("ProjectThroughSolids", OptionButtonStyle.CheckBox, null));
        targetOptionsStackStack.SubItems.Add(optionsGroup.CreateButton("ProjectSilhouetteEdges", OptionButtonStyle.CheckBox, null));
        targetOptionsStackStack.SubItems.Add(optionsGroup.CreateButton("ExtendProjectedEdges", OptionButtonStyle.CheckBox, null));
        targetOptionsStackStack.SubItems.Add(optionsGroup.CreateButton("ProjectToSolidExtendTargetFaces", OptionButtonStyle.CheckBox, null));

        optionsGroup.SubItems.Add(targetOptionsStackStack);
      }
    }
    #endregion

    #region IHasToolOptions Members

    /// <summary>
    /// Gets the optionsPanel
    /// </summary>
    public ProjectToSolidToolOptionsPanel optionsPanel { get; private set; }

    System.Windows.Forms.UserControl IHasToolOptions.OptionsPanel
    {
        get { return null; }
    }

    /// <summary>
    /// Gets the OptionsPanelName
    /// </summary>
    public string OptionsPanelName
    {
      get { return OblaLio.Properties.Resources.ProjectToSolidOptionsTitle; }
    }

    /// <summary>
    /// The PanelChanged
    /// </summary>
    public event System.EventHandler PanelChanged;

    /// <summary>
    /// The OnPanelChanged
    /// </summary>
    protected virtual void OnPanelChanged()
    {
      if (this.PanelChanged != null)
        this.PanelChanged(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// The InitializeToolOptions
    /// </summary>
    /// <param name="optionsPanel">The optionsPanel<see cref="IDynamicToolOptionsPanel"/></param>
    /// <param name="enable">The enable<see cref="bool"/></param>
    public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
      if (enable)
      {
        this.optionsPanel = new ProjectToSolidToolOptionsPanel(optionsPanel);
      }
      else
      {
        this.optionsPanel = null;
      }
    }

    #endregion IHasToolOptions Members

    #region WindowTool Members

    /// <summary>
    /// Gets or sets a value indicating whether IsEnabled
    /// </summary>
    public override bool IsEnabled
    {
      get
      {
        return base.IsEnabled;
      }
      set
      {
        // Repeated sets with the same value return early, so the filter push and pop stay paired.
        if (value == this.IsEnabled)
          return;

        base.IsEnabled = value;
        this.EnableHandler(this.handler, value);

        if (value)
        {
          // The selection post filter is pushed on enable and popped on disable with the same
          // handler.
          this.Window.PushSelectionPostFilter(this.handler, true);
        }
        else
        {
          this.Window.PopSelectionPostFilter(this.handler, true);
        }

        if (value)
        {
          if (this.CurrentContext.Selection.Count > 0)
          {
            // On enable, any existing selection is previewed at once.
            this.handler.PreviewProjection(this.CurrentContext.Selection);
          }
        }
        else
        {
          // if undo is in progress don't want to do this
          // or if app is closing the active window will be null
          if (!OblaLio.UndoManagerBase.Instance.IsRolling && InteractionWindow.ActiveWindow == this.Window)
          {
            try
            {
              this.handler.ApplyProjection(true);
            }
            catch (OblaLio.CommandException exception)
            {
              // A failed apply is reported as a warning and does not throw out of the setter.
              Session.Current.StatusQueue.ReportStatus(exception.Message, OblaLio.StatusMessageType.Warning);
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets the SectionRequirement
    /// </summary>
    public override ToolSectionRequirement SectionRequirement
    {
      get { return ToolSectionRequirement.RequireCurrentSection; }
    }

    /// <summary>
    /// Gets the SupportedModes
    /// </summary>
    public override SectionMode SupportedModes
    {
      get => SectionMode.Sketch;
    }

    #endregion WindowTool Members

    /// <summary>
    /// The OblaLio::Interop::UserInterface::IToolGuide.InitializeToolGuideDialog
    /// </summary>
    /// <param name="dialog">The dialog<see cref="IToolGuideDialog"/></param>
    void IToolGuide.InitializeToolGuideDialog(OblaLio.UserInterface.IToolGuideDialog dialog)
    {
      (this.InteractionHandler as IToolGuide)?.InitializeToolGuideDialog(dialog);
    }

    /// <summary>
    /// Gets a value indicating whether Locked
    /// </summary>
    bool IToolGuide.Locked
    {
      get { return false; }
    }

    /// <summary>
    /// Defines the Reset
    /// </summary>
    public event System.EventHandler Reset;

    /// <summary>
    /// The OnReset
    /// </summary>
    public void OnReset()
    {
      if (this.Reset != null)
      {
        this.Reset(this, System.EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets the Hint
    /// </summary>
    string IHasToolHints.Hint
    {
      // With no handler the hint is empty.
      get { return this.handler != null ? this.handler.Hint : string.Empty; }
    }

    /// <summary>
    /// Gets a value indicating whether ISupportToolComplete.CanComplete
    /// </summary>
    bool ISupportToolComplete.CanComplete
    {
      // Whether the tool can complete depends on the UI command named by completeCommandName.
      get { return OblaLio.UICommands.UICommandManager.Instance.IsUICommandEnabled(this.completeCommandName, true); }
    }

    /// <summary>
    /// The ISupportToolComplete.Complete
    /// </summary>
    void ISupportToolComplete.Complete()
    {
      OblaLio.UICommands.UICommandManager.Instance.ExecuteUICommand(this.completeCommandName, false);
    }

    /// <summary>
    /// Gets the CompleteCommandName
    /// </summary>
    string ISupportToolComplete.CompleteCommandName
    {
      get { return this.completeCommandName; }
    }

    /// <summary>
    /// Gets a value indicating whether AllowNoteToolActivation
    /// </summary>
    bool IOverrideNoteToolActivation.AllowNoteToolActivation
    {
      get { return false; }
    }
  }
}
