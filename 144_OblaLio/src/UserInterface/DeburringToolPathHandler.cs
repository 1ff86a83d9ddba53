/*
 * Lets the user select convex, sharp edges and builds a deburring tool path from them, using a
 * tool radius and a width entered in an options group. The handler recomputes a preview of the
 * path through DeburringToolPathCommand.Preview on enable, on each selection change and on each
 * option edit. The complete command is enabled only while edges are selected and that preview
 * holds at least one curve. Running it executes the command with the current radius and width and
 * clears the selection on success. The last entered values are kept in static fields, so a later
 * activation in the same process starts from them.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  class DeburringToolPathHandler : BaseToolHandler, IHasToolHints
  {
    private DeburringToolPathOptionsGroup optionsGroup;
    /// <summary>
    /// These defaults are used until an options panel restores saved values or reports an edit.
    /// </summary>
    private const double DefaultToolRadius = 0.00635;
    private const double DefaultWidth = 0.000254;
    private double toolRadius = DefaultToolRadius;
    private double width = DefaultWidth;

    public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
      if (enable)
      {
        this.optionsGroup = new DeburringToolPathOptionsGroup(optionsPanel, this);

        // The static fields are null until a panel has been disabled once. Until then the current
        // defaults are written into the new inputs.
        toolRadius = DeburringToolPathHandler.lastToolRadius != null ? DeburringToolPathHandler.lastToolRadius.Value : toolRadius;
        width = DeburringToolPathHandler.lastWidth != null ? DeburringToolPathHandler.lastWidth.Value : width;
        this.optionsGroup.ToolRadiusInput.SetValue(toolRadius);
        this.optionsGroup.WidthInput.SetValue(width);
      }
      else
      {
        // The values are saved before the group is disposed a few lines below, because the inputs
        // cannot be read after that. They are stored for all instances through the static fields.
        DeburringToolPathHandler.lastToolRadius = this.optionsGroup.ToolRadiusInput.Value;
        DeburringToolPathHandler.lastWidth = this.optionsGroup.WidthInput.Value;
      }
      if (enable)
      {
        this.optionsGroup.ValueChanged += optionsGroup_ValueChanged;
      }
      else
      {
        this.optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
      }

      // The event is detached before disposal, so a disposed group never calls back into this
      // handler.
      if (!enable)
        this.optionsGroup.Dispose();

      if (enable)
        optionsGroup.UpdateInputs();
    }

    /// <summary>
    /// Both inputs are read on any change, so the preview always uses a consistent radius and width
    /// pair.
    /// </summary>
    void optionsGroup_ValueChanged(object sender, EventArgs e)
    {
      this.toolRadius = optionsGroup.ToolRadiusInput.Value;
      this.width = optionsGroup.WidthInput.Value;
      this.UpdatePreview();
    }


    public ICollection<ITrimmedCurve> Preview
    {
      get { return preview; }
      private set { preview = value; }
    }
    private ICollection<ITrimmedCurve> preview;

    private sealed partial class DeburringToolPathOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
      private readonly INumericInputOption toolRadiusInput;
      private readonly INumericInputOption widthInput;
      private readonly IDynamicToolOptionsPanel panel;

      public DeburringToolPathOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        : base(panel)
      {
        this.panel = panel;
        this.toolRadiusInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => Resources.SmtToolRadiusLabel, handler, 0);
        this.widthInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => Resources.Width, handler, 1);
      }

      public void UpdateInputs()
      {
        this.panel.Refresh();
      }

      protected override string HeaderText
      {
        get
        {
          return Resources.GeneralOptionsGroup;
        }
      }

      protected override System.Drawing.Image HeaderImage
      {
        get
        {
          return ImageResources.ToolOptionsHeader16;
        }
      }

      public INumericInputOption ToolRadiusInput
      {
        get
        {
          return toolRadiusInput;
        }
      }

      public INumericInputOption WidthInput
      {
        get
        {
          return widthInput;
        }
      }
    }

    public DeburringToolPathHandler(IInteractionWindow window)
      : base(window)
    {
    }

    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set
      {
        // The preview is rebuilt at once on enable, so the complete command reflects a selection
        // that existed before the tool started.
        if (value)
        {
          this.Window.SelectionChanged += SelectionChanged;
          UpdatePreview();
        }
        else
        {
          this.Window.SelectionChanged -= SelectionChanged;
        }

        base.IsEnabled = value;
        SetCommandHandlers(value);
      }
    }

    public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideDeburrToolPathComplete"));
    }

    protected List<IEvaluation> targets = new List<IEvaluation>();

    public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
    {
      // Concave or smooth edges are rejected. Every other edge passes, and any target that is not
      // an edge fails the final type test.
      INominalEdge nomEdge = target as INominalEdge;
      if (nomEdge != null)
      {
        if (nomEdge.ModelerEdge.IsConcave || nomEdge.ModelerEdge.IsSmooth)
          return false;
      }
      return target is INominalEdge;
    }
    private void SelectionChanged(object sender, SelectionEventArgs e)
    {
      UpdatePreview();
    }

    public override void StartClick(ILine cursorRay)
    {
      Window.HandleSelection(Window.RootContext);
    }

    #region Interface IHasToolHints

    public override string Hint
    {
      get
      {
        return HintResources.MfgDeburringToolPathSelectEdge;
      }
    }

    #endregion

    #region Implement strategy once statement is established

    private void ExecuteCommand()
    {
      DeburringToolPathCommand command = new DeburringToolPathCommand(Window, this.toolRadius, this.width);
      if (Session.Current.ExecuteCommand(command))
      {
        this.CurrentContext.ClearSelection();
      }
    }

    /// <summary>
    /// Returns a point only when the target is a nominal edge that has a refined point. The edge
    /// out-parameter is still set when the result is null.
    /// </summary>
    protected static Point3D? GetPreselectionPoint(SelectionPoint selectionPoint, out INominalEdge nomEdge)
    {
      nomEdge = selectionPoint.Target as INominalEdge;

      if (nomEdge != null && selectionPoint.RefinedPoint.HasValue)
        return selectionPoint.RefinedPoint.Value;

      return null;
    }

    /// <summary>
    /// The previous preview collection is replaced, never merged. A null or empty result leaves the
    /// complete command disabled.
    /// </summary>
    private void UpdatePreview()
    {
      ICollection<ITrimmedCurve> newPreview = DeburringToolPathCommand.Preview(Window, this.toolRadius, this.width);
      this.Preview = newPreview;
    }

    private void SetCommandHandlers(bool add)
    {
      UICommandHelper.SetCommandHandlers("ToolGuideDeburrToolPathComplete", ToolGuideDeburrToolPathComplete_Execute, ToolGuideDeburrToolPathComplete_Update, add);
    }

    private void ToolGuideDeburrToolPathComplete_Execute(object sender, UICommandEventArgs e)
    {
      ExecuteCommand();
    }

    private void ToolGuideDeburrToolPathComplete_Update(object sender, EventArgs e)
    {
      // A null preview counts as no preview. The non-short-circuit & evaluates both booleans,
      // which gives the same result as && here.
      UICommand cmd = sender as UICommand;
      bool hasPreview = false;
      if (this.preview != null)
      {
        hasPreview = this.preview.Count > 0;
      }
      cmd.Enabled = this.CurrentContext.FilterSelection<INominalEdge>().Count > 0 & hasPreview;
    }
    #endregion

    /// <summary>
    /// These are static, so they are shared by every handler instance and survive across
    /// activations.
    /// </summary>
    private static double? lastToolRadius = null;
    private static double? lastWidth = null;

  }
}
