namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;

  using OblaLio.Commands;
  using OblaLio.UICommands;

  /// <summary>
  /// Midsurface tool: options come from the handler and three thickness fields; the window's
  /// selection post-filter sits on this tool only while it is enabled.
  /// </summary>
  internal class CaeMidsurfaceTool : WindowTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ISelectionPostFilter, IToolGuide, IHasToolHints, IHasToolOptions, ISupportToolComplete, IHasDefiningEvaluations, ITreeHandler
  {

    INumericInputOption minThicknessTextBox;
    INumericInputOption maxThicknessTextBox;
    INumericInputOption toleranceTextBox;
    private readonly UICommand HudCaeMidsurfaceSelectFaces;
    private readonly UICommand HudCaeMidsurfaceUseRange;
    private readonly UICommand HudCaeMidsurfaceCreateInSamePart;
    private readonly UICommand HudCaeMidsurfaceCreateInActivePart;
    private readonly UICommand HudCaeMidsurfaceBottomLocation;
    private readonly UICommand HudCaeMidsurfaceMidLocation;
    private readonly UICommand HudCaeMidsurfaceTopLocation;
    /// <summary>
    /// The option lists below read the handler's selection mode, creation location and offset type,
    /// and the thickness inputs are given the handler when they are created.
    /// </summary>
    private readonly CaeMidsurfaceHandler handler;
    readonly DesignContextFactoryWithDefiningEvaluationsSelectionsAndFallback contextFactory;

    public CaeMidsurfaceTool(IInteractionWindow window)
      : base(window)
    {
      this.HudCaeMidsurfaceSelectFaces = UICommandManager.Instance.GetUICommand("CaeMidsurfaceSelectFaces");
      this.HudCaeMidsurfaceUseRange = UICommandManager.Instance.GetUICommand("CaeMidsurfaceUseRange");
      this.HudCaeMidsurfaceCreateInSamePart = UICommandManager.Instance.GetUICommand("CaeMidsurfaceCreateInSamePart");
      this.HudCaeMidsurfaceCreateInActivePart = UICommandManager.Instance.GetUICommand("CaeMidsurfaceCreateInActivePart");
      this.HudCaeMidsurfaceBottomLocation = UICommandManager.Instance.GetUICommand("CaeMidsurfaceBottomLocation");
      this.HudCaeMidsurfaceMidLocation = UICommandManager.Instance.GetUICommand("CaeMidsurfaceMidLocation");
      this.HudCaeMidsurfaceTopLocation = UICommandManager.Instance.GetUICommand("CaeMidsurfaceTopLocation");
      this.handler = new CaeMidsurfaceHandler(window, this);
      this.contextFactory = new DesignContextFactoryWithDefiningEvaluationsSelectionsAndFallback(this, false);
    }
    /// <summary>
    /// Set only while the tool pushes itself as the selection post-filter, so that IsValid calls
    /// made during that push can be told apart from later ones.
    /// </summary>
    Flag creatingSelectionFilter = new Flag();
    private bool useRange = false;
    /// <summary>
    /// Default range is 1 to 10 with a 0.1 tolerance, in whatever length unit the NumericDistance
    /// inputs use.
    /// </summary>
    private double minimumThickness = 1;
    private double maximumThickness = 10;
    private double thicknessTolerance = 0.1;
    private string completeCommandName;

    /// <summary>
    /// Gets the name of the command; used to invoke the command.
    /// </summary>
    /// <value>The name of the command.</value>
    public string CommandName
    {
      get { return "CaeMidsurface"; }
    }

    /// <summary>
    /// Gets the current state of the tool; used when invoking the command.
    /// </summary>
    /// <value>The current state of the tool.</value>
    public string ToolState
    {
      get { return string.Empty; }
    }

    /// <summary>
    /// Gets the hints for gesture support
    /// </summary>
    public IList<UICommand> GestureHints
    {
      get { return Collections.EmptyCollection<UICommand>.Default.ToList(); }
    }

    public bool IsExpanded { get; set; }

    /// <summary>
    /// Initialize extended option panel
    /// </summary>
    public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
    {
      if (enable)
      {
        // UpdatePanel reads all three text boxes, so toleranceTextBox must already exist when the
        // first UpdateOptionPanels event fires after this point.
        UpdateOptionPanels += this.UpdatePanel;

        IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);

        // Modify names of the commons commands and add them to the panel
        this.HudCaeMidsurfaceCreateInSamePart.Text = Properties.Resources.MidsurfaceSamePartLabel;
        this.HudCaeMidsurfaceCreateInActivePart.Text = Properties.Resources.MidsurfaceActivePartLabel;

        // Create the Midsurface Selection group
        IOptionGroup selectionGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
        var selectionCommandsList = new Collection<UICommand> { this.HudCaeMidsurfaceSelectFaces, this.HudCaeMidsurfaceUseRange };
        // The label lambda returns an empty string, so the combo shows only the command entries
        // and no caption.
        IComboExtendedOption<UICommand> selectionCommandsButton = group.CreateCommandListInput(selectionGroup.SubItems, () =>
        {
          return "";
        }
        , selectionCommandsList, this);
        selectionCommandsButton.UpdateItems(selectionCommandsList);
        // Either the command's Checked state or the handler's mode can choose the index; when both
        // are set, the first branch that matches wins, so select faces takes priority over use
        // range.
        if (this.HudCaeMidsurfaceSelectFaces.Checked || this.handler.MidsurfaceSelectionMode == CaeMidsurfaceHandler.SelectionMode.SelectFaces)
        {
          selectionCommandsButton.UpdateIndex(selectionCommandsList.IndexOf(this.HudCaeMidsurfaceSelectFaces));
        }
        else if (this.HudCaeMidsurfaceUseRange.Checked || this.handler.MidsurfaceSelectionMode == CaeMidsurfaceHandler.SelectionMode.UseRange)
        {
          selectionCommandsButton.UpdateIndex(selectionCommandsList.IndexOf(this.HudCaeMidsurfaceUseRange));
        }
        group.SubItems.Add(selectionGroup);

        // Create the Midsurface Thickness Range group
        int overlayIdCount = 0;
        {
          //Create Thickness Range group and add the input boxes to it
          IOptionGroup thicknessRangeGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);

          // overlayIdCount gives each thickness input its own overlay id: minimum gets 0 and
          // maximum gets 1. The expanded panel continues from 2 for the tolerance box.
          this.minThicknessTextBox = group.CreateTextInput(
              thicknessRangeGroup.SubItems,
              OptionValueType.NumericDistance,
              () => { return Properties.Resources.FindFixMinimumThicknessDiscoLabel; },
              this.handler,
              overlayIdCount++);
          this.minThicknessTextBox.OverlayHelpId = "CaeMidsurfaceMinimumThickness";

          this.maxThicknessTextBox = group.CreateTextInput(
              thicknessRangeGroup.SubItems,
              OptionValueType.NumericDistance,
              () => { return Properties.Resources.FindFixMaximumThicknessDiscoLabel; },
              this.handler,
              overlayIdCount++);
          this.maxThicknessTextBox.OverlayHelpId = "CaeMidsurfaceMaximumThickness";
          // Both fields are seeded here. Later option changes refresh them through
          // UpdatePanel when UpdateOptionPanels is raised.
          this.minThicknessTextBox.SetValue(this.MinimumThickness);
          this.maxThicknessTextBox.SetValue(this.MaximumThickness);

          //Create a group for the Create Group and Thickness Range
          IOptionGroup thicknessRangeIndentedGroup = group.CreateIndentedContainer(thicknessRangeGroup);
          group.SubItems.Add(thicknessRangeIndentedGroup);
        }

        // Create the Component group
        {
          IOptionGroup componentGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
          componentGroup.SubItems.Add(group.CreateLabel(
            () => { return Properties.Resources.MidsurfaceComponentLabel; }));
          group.SubItems.Add(componentGroup);

          IOptionGroup createInSamePartGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
          var componentCommandsList = new Collection<UICommand> { this.HudCaeMidsurfaceCreateInSamePart, this.HudCaeMidsurfaceCreateInActivePart };
          IComboExtendedOption<UICommand> componentCommandsButton = group.CreateCommandListInput(createInSamePartGroup.SubItems, () =>
          {
            return "";
          }
          , componentCommandsList, this);
          componentCommandsButton.UpdateItems(componentCommandsList);
          // As with the selection combo, same part takes priority over active part when both
          // conditions hold.
          if (this.HudCaeMidsurfaceCreateInSamePart.Checked || this.handler.CreationLocation == CreateMidsurfaceCommand.CreationLocation.SamePart)
          {
            componentCommandsButton.UpdateIndex(componentCommandsList.IndexOf(this.HudCaeMidsurfaceCreateInSamePart));
          }
          else if (this.HudCaeMidsurfaceCreateInActivePart.Checked || this.handler.CreationLocation == CreateMidsurfaceCommand.CreationLocation.ActivePart)
          {
            componentCommandsButton.UpdateIndex(componentCommandsList.IndexOf(this.HudCaeMidsurfaceCreateInActivePart));
          }

          IOptionGroup createInSamePartIndented = group.CreateIndentedContainer(createInSamePartGroup);
          group.SubItems.Add(createInSamePartIndented);
        }

        // Create the Midsurface Location group
        {
          IOptionGroup locationGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
          locationGroup.SubItems.Add(group.CreateLabel(
            () => { return Properties.Resources.MidsurfaceLocationLabel; }));
          group.SubItems.Add(locationGroup);

          IOptionGroup locationCommandsGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
          var locationCommandsList = new Collection<UICommand> { this.HudCaeMidsurfaceBottomLocation, this.HudCaeMidsurfaceMidLocation, this.HudCaeMidsurfaceTopLocation };
          IComboExtendedOption<UICommand> locationCommandsButton = group.CreateCommandListInput(locationCommandsGroup.SubItems,
            () => { return ""; }, locationCommandsList, this);
          locationCommandsButton.UpdateItems(locationCommandsList);
          // Bottom is tested before mid and top. If none matches, the combo keeps whatever index
          // it had.
          if (this.HudCaeMidsurfaceBottomLocation.Checked || this.handler.MidSurfaceOffsetType == MidSurfaceOffsetType.Bottom)
          {
            locationCommandsButton.UpdateIndex(locationCommandsList.IndexOf(this.HudCaeMidsurfaceBottomLocation));
          }
          else if (this.HudCaeMidsurfaceMidLocation.Checked || this.handler.MidSurfaceOffsetType == MidSurfaceOffsetType.Mid)
          {
            locationCommandsButton.UpdateIndex(locationCommandsList.IndexOf(this.HudCaeMidsurfaceMidLocation));
          }
          else if (this.HudCaeMidsurfaceTopLocation.Checked || this.handler.MidSurfaceOffsetType == MidSurfaceOffsetType.Top)
          {
            locationCommandsButton.UpdateIndex(locationCommandsList.IndexOf(this.HudCaeMidsurfaceTopLocation));
          }

          IOptionGroup indentedLocationGroup = group.CreateIndentedContainer(locationCommandsGroup);
          group.SubItems.Add(indentedLocationGroup);
        }

        //If USER ranges is enabled 
        EnableThicknessControls(UseRangeMode);

        // Handlers are attached after the fields are built and seeded, so the setup above raises
        // no ValueChanged callbacks. The disable branch removes these two.
        this.minThicknessTextBox.ValueChanged += this.minThicknessTextBox_ValueChanged;
        this.maxThicknessTextBox.ValueChanged += this.maxThicknessTextBox_ValueChanged;

      }
      else
      {
        // This assumes the enable call ran first; otherwise the text boxes are null. The
        // UpdatePanel subscription is removed here as well.
        UpdateOptionPanels -= this.UpdatePanel;
        this.minThicknessTextBox.ValueChanged -= this.minThicknessTextBox_ValueChanged;
        this.maxThicknessTextBox.ValueChanged -= this.maxThicknessTextBox_ValueChanged;
      }
    }

    /// <summary>
    /// Initializes expanded option panel
    /// </summary>
    public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
    {
      if (enable)
      {
        IDynamicToolOptionsPanelGroup group = expandedOptionsPanel.CreateGroup(true);

        //Create Thickness Tolerance group and Auto extend/trim buttons
        {
          IOptionGroup toleranceGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);

          // Starts at 2 so that the tolerance overlay id follows the two thickness inputs of the
          // extended panel.
          int overlayIdCount = 2;
          this.toleranceTextBox = group.CreateTextInput(
              toleranceGroup.SubItems,
              OptionValueType.NumericDistance,
              () => { return Properties.Resources.MidsurfaceThicknessToleranceDiscoLabel; },
              this.handler,
              overlayIdCount++);
          this.toleranceTextBox.OverlayHelpId = "CaeMidsurfaceThicknessTolerance";
          group.SubItems.Add(this.toleranceTextBox);
          this.toleranceTextBox.SetValue(this.ThicknessTolerance);

          // The container part button is added only outside the Disco environment; auto extend and
          // auto trim are always added.
          if (!ApplicationHelper.Instance.IsDisco)
          {
            group.SubItems.Add(group.CreateButton("CaeMidsurfaceCreateContainerPart", OptionButtonStyle.Button));
          }

          group.SubItems.Add(group.CreateButton("CaeMidsurfaceAutoExtend", OptionButtonStyle.Button));

          group.SubItems.Add(group.CreateButton("CaeMidsurfaceAutoTrim", OptionButtonStyle.Button));
        }

        this.toleranceTextBox.ValueChanged += this.toleranceTextBox_ValueChanged;
      }
      else
      {
        this.toleranceTextBox.ValueChanged -= this.toleranceTextBox_ValueChanged;
      }
    }

    public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
    {
      //no-op
    }

    /// <summary>
    /// minThicknessTextBox trigger ValueChanged event to update actual thickness
    /// </summary>
    public void minThicknessTextBox_ValueChanged(object sender, EventArgs e)
    {
      // The setter ignores values equal within length accuracy, so writing back the same value
      // from UpdatePanel does not set off another refresh.
      this.MinimumThickness = this.minThicknessTextBox.Value;
      this.Window.UpdateScenes();
    }

    /// <summary>
    /// maxThicknessTextBox trigger ValueChanged event to update actual thickness
    /// </summary>
    public void maxThicknessTextBox_ValueChanged(object sender, EventArgs e)
    {
      this.MaximumThickness = this.maxThicknessTextBox.Value;
      this.Window.UpdateScenes();
    }

    /// <summary>
    /// toleranceTextBox trigger ValueChanged event to update actual thickness
    /// </summary>
    public void toleranceTextBox_ValueChanged(object sender, EventArgs e)
    {
      this.ThicknessTolerance = this.toleranceTextBox.Value;
      this.Window.UpdateScenes();
    }

    /// <summary>
    /// Trigger when HUD may update the count or texts
    /// </summary>
    public void UpdatePanel(object sender, EventArgs e)
    {
      // Pushes the model values back into the boxes. Each assignment can raise ValueChanged, which
      // goes through the setters above; the equal-length check stops that loop.
      this.maxThicknessTextBox.Value = this.MaximumThickness;
      this.minThicknessTextBox.Value = this.MinimumThickness;
      this.toleranceTextBox.Value = this.ThicknessTolerance;
      EnableThicknessControls(UseRangeMode);
      this.Window.UpdateScenes();
    }

    /// <summary>
    /// Enable or disable the min/max thickness text boxes
    /// </summary>
    void EnableThicknessControls(bool enabled)
    {
      // Hiding and disabling go together, so in select faces mode the range inputs can neither be
      // seen nor edited.
      this.maxThicknessTextBox.Enabled = enabled;
      this.maxThicknessTextBox.Visible = enabled;
      this.minThicknessTextBox.Enabled = enabled;
      this.minThicknessTextBox.Visible = enabled;
    }

    /// <summary>
    /// Trigger when HUD should update options panel due to data change.
    /// </summary>
    public event EventHandler UpdateOptionPanels;

    /// <summary>
    /// Gets or sets a value indicating whether to use the specified range for fix/find midsurfaces.
    /// </summary>
    public bool UseRangeMode
    {
      get
      {
        // The getter reflects only the handler's mode. The setter stores useRange and raises
        // UpdateOptionPanels, but does not change what the getter returns.
        return this.handler.MidsurfaceSelectionMode == CaeMidsurfaceHandler.SelectionMode.UseRange;
      }
      set
      {
        this.useRange = value;
        this.UpdateOptionPanels?.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets or sets the minimum thickness of midsurface.
    /// </summary>
    public double MinimumThickness
    {
      get { return this.minimumThickness; }
      set
      {
        // Only update the hud panel when the value has changed.
        if (Geometry.Accuracy.EqualLengths(this.minimumThickness, value))
        {
          return;
        }
        this.minimumThickness = value;
        this.UpdateOptionPanels?.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets or sets the maximum thickness of midsurface.
    /// </summary>
    public double MaximumThickness
    {
      get { return this.maximumThickness; }
      set
      {
        // Only update the hud panel when the value has changed.
        if (Geometry.Accuracy.EqualLengths(this.maximumThickness, value))
        {
          return;
        }
        this.maximumThickness = value;
        this.UpdateOptionPanels?.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets or sets the thickness tolerance to use to fix/find midsurfaces.
    /// </summary>
    public double ThicknessTolerance
    {
      get { return this.thicknessTolerance; }
      set
      {
        // Only update the hud panel when the value has changed.
        if (Geometry.Accuracy.EqualLengths(this.thicknessTolerance, value))
        {
          return;
        }
        this.thicknessTolerance = value;
        this.UpdateOptionPanels?.Invoke(this, EventArgs.Empty);
      }
    }

    #region WindowTool overrides
    /// <summary>
    /// Gets or sets the current context for selection filtering.
    /// </summary>
    /// <value>The current context factory.</value>
    protected override IContextFactory CurrentContextFactory
    {
      get
      {
        return this.contextFactory;
      }
    }
    #endregion

    #region IHasDefiningEvaluations Members

    IEnumerable<IEvaluation> IHasDefiningEvaluations.WalkDefiningEvaluations
    {
      // The defining evaluations are the whole current window selection.
      get { return this.Window.RootContext.Selection; }
    }
    #endregion

    public void Select(ICollection<SelectionPoint> nomBodies)
    {
      this.handler.SelectBodies(nomBodies);
    }

    #region WindowTool Overrides

    /// <summary>
    /// Gets or sets a value indicating whether the tool is enabled.
    /// </summary>
    /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set
      {
        // Returns early when the state is unchanged, so the post-filter is never pushed twice or
        // popped without a matching push.
        if (value == this.IsEnabled)
        {
          return;
        }

        base.IsEnabled = value;
        // The handler is enabled before the filter is pushed, so the handler is already active
        // when IsValid calls arrive during the push.
        this.EnableHandler(this.handler, value);

        if (value)
        {
          // SetFlag restores creatingSelectionFilter when the using block ends, so the flag is
          // true only for the duration of the push call.
          using (new SetFlag(this.creatingSelectionFilter, true))
          {
            this.Window.PushSelectionPostFilter(this);
          }
        }
        else
        {
          this.Window.PopSelectionPostFilter(this);
        }
      }
    }

    /// <summary>
    /// Gets the section requirement for this tool. This limits the modes that can be chosen.
    /// </summary>
    public override ToolSectionRequirement SectionRequirement
    {
      get { return ToolSectionRequirement.None; }
    }

    public override SectionMode SupportedModes
    {
      get { return SectionMode.Plane; }
    }
    #endregion

    public override bool CancelInteraction()
    {
      // The base result is kept, and a handler that consumed the escape also forces exit.
      bool innerWantsExit = base.CancelInteraction();

      //If, when we escape, we are performing an operation then cancel the operation
      if (handler.ProcessEscape())
      {
        innerWantsExit = true;
      }

      return innerWantsExit;
    }


    #region ISelectionPostFilter Members

    bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
    {
      // Deleted or null evaluations are rejected before the handler sees them, so the handler
      // never receives either.
      if (selection is null || selection.IsDeleted)
      {
        return false;
      }
      //check if valid
      return this.handler.IsValid(selection, this.creatingSelectionFilter);
    }
    #endregion

    #region IToolGuide Members

    void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      // Guide setup is left to the current interaction handler; when it does not implement
      // IToolGuide, the dialog is left as it is.
      if (this.InteractionHandler is IToolGuide handler)
        handler.InitializeToolGuideDialog(dialog);
    }
    #endregion

    #region ILockPolicy Members

    public bool Locked
    {
      get { return false; }
    }
    #endregion

    /// <summary>
    /// Called when the object is Reset.
    /// </summary>
    public event EventHandler Reset;

    /// <summary>
    /// Called when the interaction needs to be reset.
    /// </summary>
    public void OnReset()
    {
      if (this.Reset is not null)
        this.Reset(this, EventArgs.Empty);
    }

    #region IHasToolHints Members

    string IHasToolHints.Hint
    {
      get { return this.handler.Hint; }
    }
    #endregion

    #region ISupportToolComplete Members

    bool ISupportToolComplete.CanComplete
    {
      // Completion depends on completeCommandName being set. It is not assigned anywhere in this
      // class.
      get { return UICommandManager.Instance.IsUICommandEnabled(this.completeCommandName, true); }
    }

    void ISupportToolComplete.Complete()
    {
      UICommandManager.Instance.ExecuteUICommand(this.completeCommandName, false);
    }

    string ISupportToolComplete.CompleteCommandName
    {
      get { return this.completeCommandName; }
    }
    #endregion

    #region IHasToolOptions Members
    UserControl IHasToolOptions.OptionsPanel
    {
      // Options come from the dynamic panels, not a UserControl, so this getter always throws.
      get { throw new NotImplementedException(); }
    }
    string IHasToolOptions.OptionsPanelName
    {
      get { return Properties.Resources.MidsurfaceToolOptionsTitle; }
    }

    public event EventHandler PanelChanged;
    void OnPanelChanged(EventArgs e)
    {
      if (PanelChanged is not null)
        PanelChanged(this, e);
    }
    #endregion

    #region ITreeHandler Members
    bool ITreeHandler.TreeClicked(IEvaluation obj)
    {
      return handler.TreeClicked(obj);
    }
    #endregion

    #region Tool Options

    /// <summary>
    /// Initialize the tool options panel if enable
    /// </summary>
    /// <param name="optionsPanel">Tool parameter panel</param>
    /// <param name="enable">Enable render</param>
    public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
      // The handler is called first in both the enable and disable cases; the groups it owns are
      // released only when disabling.
      this.handler.InitializeToolOptions(optionsPanel, enable);
      if (!enable)
      {
        // Remove the additional panels that have been added
        // NB: We do not need to remove the group that is created inside CaeMidsurfaceHandler.InitializeToolOptions
        // because optionsPanel.Clear removes all nested groups.
        this.handler.selectOptionsGroup.Dispose();
        this.handler.selectOptionsGroup = null;

        this.handler.createOptionsGroup.Dispose();
        this.handler.createOptionsGroup = null;
      }
    }

    private bool IsPickBoxAllowed(bool value) => this.handler.AllowPickBox;
    #endregion
  }


    internal partial class CaeEnclosureTool : WindowTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ISelectionPostFilter, IToolGuide, IHasToolHints, IHasToolOptions, ITreeHandler, ISupportToolComplete, ICustomSelectionBucket, IHasMinimalInfo
    {
        readonly UICommand HudCaeEnclosureMakeBox;
        readonly UICommand HudCaeEnclosureMakeCylinder;
        readonly UICommand HudCaeEnclosureMakeSphere;
        readonly UICommand HudCaeEnclosureMakeCustomShape;

        Collection<UICommand> enclosureCommandsList;
        IOptionGroup lineSeparator;
        IComboExtendedOption<UICommand> enclosureCommandsButton;

        readonly CaeEnclosureHandler handler;
        readonly Flag creatingSelectionFilter = new Flag();
        string completeCommandName;
        IList<UICommand> minimalToolGuideCommands;


        /// <summary>
        /// Gets the name of the command; used to invoke the command.
        /// </summary>
        public string CommandName
        {
            get
            {
                // While special results are active the tool registers under a different command
                // name.
                if (!GraphicsSceneContext.SpecialResultsActive)
                    return "CaeEnclosure";
                else
                    return "SpecialResultsEnclosure";
            }
        }


        /// <summary>
        /// Gets the current state of the tool; used when invoking the command.
        /// </summary>
        /// <value>The current state of the tool.</value>
        public string ToolState
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Gets the hints for gesture support
        /// </summary>
        public IList<UICommand> GestureHints
        {
            get { return Collections.EmptyCollection<UICommand>.Default.ToList(); }
        }
        public bool IsExpanded { get; set; }
        /// <summary>
        /// Guards UpdateHudPanel, because lineSeparator and the combo exist only after
        /// InitializeExtendedOptions has run with enable.
        /// </summary>
        protected bool IsExtendedInitialized { get; set; } = false;

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);

                IOptionGroup selectionGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                this.enclosureCommandsList = new Collection<UICommand>
                {
                    HudCaeEnclosureMakeBox, HudCaeEnclosureMakeCylinder,
                    HudCaeEnclosureMakeSphere, HudCaeEnclosureMakeCustomShape
                };

                // The combo has an empty caption. The enclosure list order is box, cylinder,
                // sphere, custom shape, and the indices come from IndexOf on that list.
                this.enclosureCommandsButton = group.CreateCommandListInput(selectionGroup.SubItems,
                  () => ""
                    , this.enclosureCommandsList, this);

                enclosureCommandsButton.UpdateItems(this.enclosureCommandsList);
                group.SubItems.Add(selectionGroup);

                this.lineSeparator = group.CreateItemContainer(OptionGroupOrientation.Vertical);
                // The 10-unit spacer is placed in its own container so that UpdateHudPanel can
                // hide it as one piece.
                this.lineSeparator.SubItems.Add(group.CreateVerticalSpacer(10));
                group.SubItems.Add(lineSeparator);

                group.SubItems.Add(group.CreateButton("CaeEnclosureShowSymmetricDimensions", OptionButtonStyle.Button));

                var checkBox = group.CreateCheckBox("CaeEnclosureCreateShareTopology");
                group.SubItems.Add(checkBox);

                // The flag is set before UpdateHudPanel is called; otherwise the update would
                // return early and leave the index and separator unsynced.
                IsExtendedInitialized = true;
                UpdateHudPanel();

            }
            else
            {
                // The option controls are kept after disable, and the cleared flag stops later
                // updates from touching them.
                IsExtendedInitialized = false;
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            // nothing for expanded options
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            this.handler.InitializeToolPrimaryOptions(primaryOptionsPanel, enable);
        }

        /// <summary>
        /// Update value and visibility with option panel
        /// </summary>
        public void UpdateHudPanel(bool updateIndex = true)
        {
            if (!IsExtendedInitialized)
                return;

            if (updateIndex)
                UpdateCommonOptionsIndex();

            // The separator appears only for box and cylinder, and Enabled always matches Visible.
            this.lineSeparator.Enabled = this.lineSeparator.Visible = this.handler.EnclosureType == EnclosureType.Box || this.handler.EnclosureType == EnclosureType.Cylinder;
            // PrimaryOptionsGroup exists only once the primary options have been initialized;
            // until then the cushion input is skipped.
            if (this.handler.PrimaryOptionsGroup is not null)
            {
                // Cushion is disabled for the ClearCAD type, which is the custom shape entry in
                // the combo.
                this.handler.PrimaryOptionsGroup.PrimaryCushionInput.Enabled = this.handler.EnclosureType != EnclosureType.ClearCAD;
            }
        }

        /// <summary>
        /// Update common options IComboExtendedOption.UpdateIndex() value
        /// </summary>
        private void UpdateCommonOptionsIndex()
        {
            // Null until InitializeExtendedOptions has run; any other enclosure type leaves the
            // current index unchanged.
            if (this.enclosureCommandsList == null)
                return;

            if (this.handler.EnclosureType == EnclosureType.Box)
                enclosureCommandsButton.UpdateIndex(enclosureCommandsList.IndexOf(HudCaeEnclosureMakeBox));
            else if (this.handler.EnclosureType == EnclosureType.Cylinder)
                enclosureCommandsButton.UpdateIndex(enclosureCommandsList.IndexOf(HudCaeEnclosureMakeCylinder));
            else if (this.handler.EnclosureType == EnclosureType.Sphere)
                enclosureCommandsButton.UpdateIndex(enclosureCommandsList.IndexOf(HudCaeEnclosureMakeSphere));
            else if (this.handler.EnclosureType == EnclosureType.ClearCAD)
                enclosureCommandsButton.UpdateIndex(enclosureCommandsList.IndexOf(HudCaeEnclosureMakeCustomShape));
            return;
        }
        #region Constructor
        public CaeEnclosureTool(IInteractionWindow window)
            : this(window, true)
        {
        }

        /// <summary>
        /// As the midsurface tool: the HUD's shape choices are the commands the handler binds
        /// (CaeEnclosureMake*); doBoolean goes to the handler, which subtracts the bodies from the
        /// enclosure when it is set.
        /// </summary>
        public CaeEnclosureTool(IInteractionWindow window, bool doBoolean)
            : base(window)
        {
            this.HudCaeEnclosureMakeBox = UICommandManager.Instance.GetUICommand("CaeEnclosureMakeBox");
            this.HudCaeEnclosureMakeCylinder = UICommandManager.Instance.GetUICommand("CaeEnclosureMakeCylinder");
            this.HudCaeEnclosureMakeSphere = UICommandManager.Instance.GetUICommand("CaeEnclosureMakeSphere");
            this.HudCaeEnclosureMakeCustomShape = UICommandManager.Instance.GetUICommand("CaeEnclosureMakeCustomShape");
            this.handler = new CaeEnclosureHandler(window, doBoolean, this);
        }
        #endregion

        #region WindowTool Overrides
        /// <summary>
        /// Gets or sets a value indicating whether the tool is enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // The same guard as the midsurface tool applies: a single push or pop per state
                // change, with the handler enabled before the push.
                if (value == this.IsEnabled)
                    return;

                base.IsEnabled = value;
                this.EnableHandler(this.handler, value);

                if (value)
                {
                    using (new SetFlag(this.creatingSelectionFilter, true))
                    {
                        this.Window.PushSelectionPostFilter(this);
                    }
                }
                else
                {
                    this.Window.PopSelectionPostFilter(this);
                }
            }
        }

        /// <summary>
        /// Gets the section requirement for this tool. This limits the modes that can be chosen.
        /// </summary>
        public override SectionMode SupportedModes
        {
            get { return SectionMode.Plane; }
        }
        #endregion

        /// <summary>
        /// Cancel command
        /// </summary>
        public override bool CancelInteraction()
        {
            bool innerWantsExit = base.CancelInteraction();

            //If, when we escape, we are performing an operation then cancel the operation
            if (this.handler.ProcessEscape())
            {
                innerWantsExit = true;
            }

            return innerWantsExit;
        }

        #region ISelectionPostFilter Members

        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            if (selection is null || selection.IsDeleted)
            {
                return false;
            }
            //check if valid
            return this.handler.IsValid(selection, this.creatingSelectionFilter);
        }
        #endregion

        #region IToolGuide Members

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            if (this.InteractionHandler is IToolGuide handler)
                handler.InitializeToolGuideDialog(dialog);
        }
        #endregion

        #region ILockPolicy Members

        public bool Locked
        {
            get { return false; }
        }
        #endregion

        /// <summary>
        /// Called when the object is Reset.
        /// </summary>
        public event EventHandler Reset;

        /// <summary>
        /// Called when the interaction needs to be reset.
        /// </summary>
        public void OnReset()
        {
            if (this.Reset is not null)
                this.Reset(this, EventArgs.Empty);
        }

        #region IHasToolHints Members

        string IHasToolHints.Hint
        {
            get { return this.handler.Hint(); }
        }
        #endregion

        #region ITreeHandler Members
        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            return this.handler.TreeClicked(obj);
        }
        #endregion

        #region ISupportToolComplete Members

        bool ISupportToolComplete.CanComplete
        {
            get { return UICommandManager.Instance.IsUICommandEnabled(this.completeCommandName, true); }
        }

        void ISupportToolComplete.Complete()
        {
            UICommandManager.Instance.ExecuteUICommand(this.completeCommandName, false);
        }

        string ISupportToolComplete.CompleteCommandName
        {
            get { return this.completeCommandName; }
        }
        #endregion

        #region ICustomSelectionBucket Members
        SelectionBucket ICustomSelectionBucket.NextSelectionBucket
        {
            get
            {
                // When the window's alternate-selection state is set, the next pick goes to the
                // secondary bucket. ControlSelection is always the negation of that state.
                return ((IHostWindow)this.Window).NextSelectionAlt ? SelectionBucket.Secondary : SelectionBucket.Primary;
            }
        }
        Nullable<bool> ICustomSelectionBucket.ControlSelection
        {
            get
            {
                return !((IHostWindow)this.Window).NextSelectionAlt;
            }
        }
        #endregion

        #region IHasToolOptions Members
        UserControl IHasToolOptions.OptionsPanel
        {
            get { throw new NotImplementedException(); }
        }
        string IHasToolOptions.OptionsPanelName
        {
            get
            {
                return Properties.Resources.EnclosureToolOptionsTitle;
            }
        }

        public event EventHandler PanelChanged;
        void OnPanelChanged(EventArgs e)
        {
            if (PanelChanged is not null)
                PanelChanged(this, e);
        }
        #endregion

        #region IHasMinimalInfo Members

        Image IHasMinimalInfo.MinimalToolImage
        {
            get
            {
                return Properties.ImageResources.x_Enclosure32;
            }
        }

        IList<UICommand> IHasMinimalInfo.MinimalToolGuideCommands
        {
            get
            {
                // Built on first access and cached; all later calls return the same list of four
                // tool guide commands.
                if (this.minimalToolGuideCommands == null
                    )
                {
                    this.minimalToolGuideCommands = new List<UICommand>();

                    this.minimalToolGuideCommands.Add(UICommandManager.Instance.GetUICommand("ToolGuideCaeEnclosureSelect"));
                    this.minimalToolGuideCommands.Add(UICommandManager.Instance.GetUICommand("ToolGuideCaeEnclosureSetOrientation"));
                    this.minimalToolGuideCommands.Add(UICommandManager.Instance.GetUICommand("ToolGuideCaeEnclosureCustomShape"));
                    this.minimalToolGuideCommands.Add(UICommandManager.Instance.GetUICommand("ToolGuideCaeEnclosureComplete"));
                }

                return this.minimalToolGuideCommands;
            }
        }

        IList<UICommand> IHasMinimalInfo.MinimalToolAuxHudCommands
        {
            get
            {
                // A new empty list is returned on every call.
                return new List<UICommand>();
            }
        }

        #endregion

        #region Tool Options

        /// <summary>
        /// Initialize the tool options panel if enable
        /// </summary>
        /// <param name="optionsPanel">Tool parameter panel</param>
        /// <param name="enable">Enable render</param>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            this.handler.InitializeToolOptions(optionsPanel, enable);
        }
        #endregion
    }
}
