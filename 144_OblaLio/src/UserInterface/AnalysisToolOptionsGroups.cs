/*
 * Builds the option groups for the face-curvature and deviation analysis tools and keeps their
 * controls, the tool's deviation data and the HUD groups in step. The curvature group holds two
 * colour pickers, clears a colour's default flag once it changes and redraws the overlay. The
 * deviation group registers its commands in a static constructor, fetches them by name, lays out
 * four sections and hooks handlers that Dispose removes. Its edits arrive through OnValueChanged
 * or command Execute handlers, are written into the tool's deviation data and end in a scene
 * refresh. The HUD sampling group forwards its inputs to the main group's OnValueChanged.
 */
namespace OblaLio.UserInterface
{
  using System;
  using System.Drawing;
  using OblaLio.Commands;
  using OblaLio.Numeric;
  using OblaLio.Properties;
  using OblaLio.UICommands;
  using static OblaLio.UICommands.UICommandHelper;
  using static OblaLio.UserInterface.DynamicToolOptionsPanelGroupBuilder;
  using Accuracy = OblaLio.Geometry.Accuracy;

  /// <summary>
  /// Colour settings for face curvature: two dropdowns, read and written through the interface
  /// colour properties, plus flags recording whether each colour is still the default.
  /// </summary>
  internal class AnalysisFaceCurvatureToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder,
    IAnalysisFaceCurvatureOptions
  {
    /// <summary>
    /// Kept only to request an overlay redraw after an option change.
    /// </summary>
    private readonly IInteractionWindow Window;

    private readonly IColorOption MinColor;
    private readonly IColorOption MaxColor;

    public AnalysisFaceCurvatureToolOptionsGroup(IDynamicToolOptionsPanel panel, AnalysisCurvatureTool tool, IInteractionWindow window)
      : base(panel)
    {
      this.Window = window;
      // Light grey for minimum, pure red for maximum, as the HUD copy of this group starts.
      this.DefaultFaceCurvMinColor = Color.FromArgb(191, 191, 191);
      this.DefaultFaceCurvMaxColor = Color.FromArgb(255, 0, 0);
      IOptionGroup container = this.CreateItemContainer();
      // Row counter passed to each dropdown: the minimum colour gets row 0 and the maximum colour
      // row 1.
      int row = 0;
      this.MinColor = this.CreateColorDropdown(container.SubItems, () => Resources.AnalysisCurvatureToolMinColorLabel, tool, row++);
      this.MinColor.Value = this.DefaultFaceCurvMinColor;
      this.MaxColor = this.CreateColorDropdown(container.SubItems, () => Resources.AnalysisCurvatureToolMaxColorLabel, tool, row++);
      this.MaxColor.Value = this.DefaultFaceCurvMaxColor;
      this.SubItems.Add(container);
      // Set after the initial Value assignments, so both flags are true when construction ends,
      // whatever those assignments trigger; OnValueChanged clears them later.
      this.IsDefaultFaceCurvMinColor = true;
      this.IsDefaultFaceCurvMaxColor = true;
    }


    /// <summary>
    /// Runs the base handling first, then clears the default flag of whichever colour dropdown
    /// raised the change; any other source leaves both flags alone.
    /// </summary>
    public override void OnValueChanged(IOption source)
    {
      base.OnValueChanged(source);
      if (source == this.MinColor)
        this.IsDefaultFaceCurvMinColor = false;
      else if (source == this.MaxColor)
        this.IsDefaultFaceCurvMaxColor = false;
      // The redraw is requested for every source, not just the two colours, and targets the
      // overlay rather than scene segments.
      this.Window.UpdateScenes(UpdateSceneType.Overlay, false, false);
    }
    public Color DefaultFaceCurvMaxColor { get; set; }

    public Color DefaultFaceCurvMinColor { get; set; }

    public Color FaceCurvMaxColor
    {
      get => this.MaxColor.Value;
      set
      {
        this.MaxColor.Value = value;
      }
    }

    public Color FaceCurvMinColor
    {
      get => this.MinColor.Value;
      set
      {
        this.MinColor.Value = value;
      }
    }
    public bool IsDefaultFaceCurvMaxColor { get; set; }

    public bool IsDefaultFaceCurvMinColor { get; set; }

    /// <summary>
    /// Face curvature is always reported as shown; assignments are ignored.
    /// </summary>
    public bool ShowFaceCurvature
    {
      get => true;
      set { }
    }

    protected override string HeaderText =>
      Resources.AnalysisCurvatureToolFaceGroupHeader;
    protected override string HeaderImageKey => "OptionsGear";
  }

  /// <summary>
  /// Compact HUD copy of the deviation sampling choices. It fetches the three sampling commands by
  /// name and builds a radio-button row in a separate panel on request. It then forwards value
  /// changes to the main deviation group, so the main group alone derives length from percentage
  /// and back.
  /// </summary>
  internal sealed class HudAnalysisDeviationToolCommonOptionsGroup : DynamicToolOptionsPanelGroupBuilder
  {
    private readonly UICommand hudAnalysisDeviationToolSamplingBody;
    private readonly UICommand hudAnalysisDeviationToolSamplingPercent;
    private readonly UICommand hudAnalysisDeviationToolSamplingLength;
    private AnalysisDeviationTool tool ;
    /// <summary>
    /// Starting fraction of the source diameter, the same value as the main group's
    /// defaultSamplingPercent.
    /// </summary>
    private readonly double DefaultSamplingPercent = 0.02;

    public HudAnalysisDeviationToolCommonOptionsGroup(IDynamicToolOptionsPanel panel, AnalysisDeviationTool tool)
      : base(panel)
    {
      this.tool = tool;
      // These names match those that AnalysisDeviationToolOptionsGroup's static constructor passes
      // to CreateTemporaryCommand.
      this.hudAnalysisDeviationToolSamplingBody = UICommandManager.Instance.GetUICommand("AnalysisDeviationToolSamplingBody");
      this.hudAnalysisDeviationToolSamplingPercent = UICommandManager.Instance.GetUICommand("AnalysisDeviationToolSamplingPercent");
      this.hudAnalysisDeviationToolSamplingLength = UICommandManager.Instance.GetUICommand("AnalysisDeviationToolSamplingLength");
    }

    /// <summary>
    /// Both input fields are set by AddInputControls; until it is called they are null, and so are
    /// the public accessors.
    /// </summary>
    private IInputOptionWithCheck hudSamplingPercentInput;
    private IInputOptionWithCheck hudSamplingLengthInput;
    public IInputOptionWithCheck HudSamplingPercentInput { get => this.hudSamplingPercentInput; }
    public IInputOptionWithCheck HudSamplingLengthInput { get => this.hudSamplingLengthInput; }

    /// <summary>
    /// Adds a group to the given panel with the body radio button and the two self-contained radio
    /// text inputs in one horizontal container, all under the radio group name the main group's
    /// sampling buttons use.
    /// </summary>
    public void AddInputControls(IDynamicToolOptionsPanel extendedOption)
    {
      var group = extendedOption.CreateGroup(true);
      var count = 0;
      // sampling body.
      var rdSamplingBody = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
      var rdBtnSamplingBody = group.CreateRadioButton(
        this.hudAnalysisDeviationToolSamplingBody.CommandName,
        "AnalysisDeviationToolGroup");
      rdSamplingBody.SubItems.Add(rdBtnSamplingBody);
      // count++ gives the percent input index 0 and the length input index 1.
      hudSamplingPercentInput = group.CreateSelfContainedRadioButtonTextInput(rdSamplingBody.SubItems, OptionValueType.Length, this.tool,
       count++, this.hudAnalysisDeviationToolSamplingPercent.CommandName, "AnalysisDeviationToolGroup");
      hudSamplingLengthInput = group.CreateSelfContainedRadioButtonTextInput(rdSamplingBody.SubItems, OptionValueType.AnalysisSecondaryLength, this.tool,
        count++, this.hudAnalysisDeviationToolSamplingLength.CommandName, "AnalysisDeviationToolGroup");
      // Only the percent input gets a starting value; the length input is left for the user or the
      // forwarding code to fill.
      hudSamplingPercentInput.SetValue(DefaultSamplingPercent);
      group.SubItems.Add(rdSamplingBody);
    }

    /// <summary>
    /// Handler for the HUD inputs' value events. It copies the changed HUD value into the matching
    /// input of the main deviation group and then calls that group's OnValueChanged with it, so the
    /// main group updates the data, the derived sampling value and the scene.
    /// </summary>
    public void HudDeviationSampling_ValueChanged(object sender, EventArgs e)
    {
      var txtInputWithCheck = sender as IInputOptionWithCheck;
      // Nothing happens if the tool's options object is not the main deviation group or the sender
      // is not an IInputOptionWithCheck.
      var _options = tool.DeviationToolOptions as AnalysisDeviationToolOptionsGroup;
      if (txtInputWithCheck != null && _options != null)
      {
        if(txtInputWithCheck == this.hudSamplingLengthInput)
        {
          _options.SamplingLengthInputOption.Value = hudSamplingLengthInput.Value;
          _options.OnValueChanged(_options.SamplingLengthInputOption);
        }
        // A separate if rather than else if, but the sender can equal only one of the two inputs,
        // so at most one branch runs.
        if (txtInputWithCheck == hudSamplingPercentInput)
        {
          _options.SamplingPercentInputOption.Value = hudSamplingPercentInput.Value;
          _options.OnValueChanged(_options.SamplingPercentInputOption);
        }
      }
    }

    protected override string HeaderText => string.Empty;
  }

  /// <summary>
  /// Main deviation options group, and the tool's IAnalysisDeviationOptions source. Its state lives
  /// in three places: the option controls, the auto-properties for modes and toggles, and the
  /// AnalysisDeviationData fetched from the tool on each Data access. User edits copy control
  /// values into the data, while UpdateDeviationControls and UpdateDeivationMinMaxControls copy
  /// data back into the controls and the HUD groups.
  /// </summary>
  internal class AnalysisDeviationToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder,
    IAnalysisDeviationOptions
  {
    private readonly AnalysisDeviationTool tool;
    private readonly IInteractionWindow window;
    private readonly INumericInputOption insideDeviationtxt;
    private readonly INumericInputOption outsideDeviationTxt;
    private readonly INumericInputOption deviationToleranceInput;
    private readonly IColorOption insideColor;
    private readonly IColorOption outsideColor;
    private readonly IColorOption toleranceColor;
    private readonly INumericInputOption samplingLengthInput;
    private readonly INumericInputOption samplingPercentInput;
    private readonly INumericInputOption transitionPercentInput;
    private readonly UICommand analysisDeviationToolSamplingBody;
    private readonly UICommand analysisDeviationToolSamplingPercent;
    private readonly UICommand analysisDeviationToolSamplingLength;
    private readonly UICommand analysisDeviationToolGraphicsShading;
    private readonly UICommand analysisDeviationToolGraphicsPorcupine;
    private readonly UICommand analysisDeviationToolTargetShow;
    private readonly UICommand analysisDeviationToolTargetTransparent;
    private readonly UICommand analysisDeviationToolTargetSwap;
    private readonly UICommand analysisDeviationToolSamplePoints;
    private readonly Color defaultInsideColor;
    private readonly Color defaultOutsideColor;
    private readonly Color defaultToleranceColor;
    private readonly double defaultColorTransition;
    private readonly double defaultTolerance;
    private readonly ISliderOption<int> toleranceSlider;
    /// <summary>
    /// The slider spans the full AbsDistance: position p stands for a tolerance of p / resolution
    /// of it.
    /// </summary>
    private readonly int toleranceSliderResolution;
    private readonly double defaultSamplingPercent;
    private readonly int verticalSpacing;

    /// <summary>
    /// Runs once for the type, before the first instance is built, and creates the nine commands
    /// that the constructor then fetches by name. The HUD sampling group fetches three of these
    /// names too.
    /// </summary>
    static AnalysisDeviationToolOptionsGroup()
    {
      CreateTemporaryCommand("AnalysisDeviationToolSamplingBody",
          Resources.AnalysisDeviationToolSamplingBodyLabel, null,
          Resources.AnalysisDeviationToolSamplingBodyHint, null);

      CreateTemporaryCommand("AnalysisDeviationToolSamplingPercent",
          Resources.AnalysisDeviationToolSamplingPercentLabel, null,
          Resources.AnalysisDeviationToolSamplingPercentHint, null);

      CreateTemporaryCommand("AnalysisDeviationToolSamplingLength",
          Resources.AnalysisDeviationToolSamplingLengthLabel, null,
          Resources.AnalysisDeviationToolSamplingLengthHint, null);

      CreateTemporaryCommand("AnalysisDeviationToolGraphicsShading",
          Resources.AnalysisDeviationToolGraphicsShadingLabel, null,
          Resources.AnalysisDeviationToolGraphicsShadingHint, null);

      CreateTemporaryCommand("AnalysisDeviationToolGraphicsPorcupine",
          Resources.AnalysisDeviationToolGraphicsPorcupineLabel, null,
          Resources.AnalysisDeviationToolGraphicsPorcupineHint, null);

      CreateTemporaryCommand("AnalysisDeviationToolSamplePoints",
          Resources.AnalysisDeviationToolSamplePointsLabel, null, null, null);

      CreateTemporaryCommand("AnalysisDeviationToolTargetShow",
          Resources.AnalysisDeviationToolTargetShowLabel, null, null, null);

      CreateTemporaryCommand("AnalysisDeviationToolTargetTransparent",
          Resources.AnalysisDeviationToolTargetTransparentLabel, null, null, null);

      CreateTemporaryCommand("AnalysisDeviationToolTargetSwap",
         Resources.AnalysisDeviationToolTargetSwapLabel,
         ImageResources.Swap16, null, null);
    }

    /// <summary>
    /// Defaults: blue inside, red outside and the green within tolerance that the Windows Forms
    /// analysis panel uses (0, 215, 0); a tolerance of 0.1 mm; a slider resolution of 100 (the
    /// resolution the slider mapping's comments count in); sampling at 0.02 of the source diameter
    /// as the HUD copy starts; no colour transition; 10 between the sections as the HUD spaces them.
    /// </summary>
    public AnalysisDeviationToolOptionsGroup(IDynamicToolOptionsPanel panel, AnalysisDeviationTool tool, IInteractionWindow window)
      : base(panel)
    {
      this.tool = tool;
      this.window = window;
      this.defaultInsideColor = Color.Blue;
      this.defaultOutsideColor = Color.Red;
      this.defaultToleranceColor = Color.FromArgb(0, 215, 0);
      this.defaultColorTransition = 0;
      this.defaultTolerance = 0.0001;
      this.toleranceSliderResolution = 100;
      this.defaultSamplingPercent = 0.02;
      this.verticalSpacing = 10;

      var commands = UICommandManager.Instance;
      this.analysisDeviationToolSamplingBody = commands.GetUICommand("AnalysisDeviationToolSamplingBody");
      this.analysisDeviationToolSamplingPercent = commands.GetUICommand("AnalysisDeviationToolSamplingPercent");
      this.analysisDeviationToolSamplingLength = commands.GetUICommand("AnalysisDeviationToolSamplingLength");
      this.analysisDeviationToolGraphicsShading = commands.GetUICommand("AnalysisDeviationToolGraphicsShading");
      this.analysisDeviationToolGraphicsPorcupine = commands.GetUICommand("AnalysisDeviationToolGraphicsPorcupine");
      this.analysisDeviationToolTargetShow = commands.GetUICommand("AnalysisDeviationToolTargetShow");
      this.analysisDeviationToolTargetTransparent = commands.GetUICommand("AnalysisDeviationToolTargetTransparent");
      this.analysisDeviationToolTargetSwap = commands.GetUICommand("AnalysisDeviationToolTargetSwap");
      this.analysisDeviationToolSamplePoints = commands.GetUICommand("AnalysisDeviationToolSamplePoints");

      // One index shared across all sections, so each created control gets the next number: 0 and
      // 1 for the result fields, 2 for tolerance, 3 for the slider, through to 8 and 9 for the two
      // sampling inputs.
      int index = 0;
      // Target: swap, show and, under show, transparent.
      IOptionGroup targetContainer = CreateItemContainer();
      targetContainer.SubItems.Add(CreateButton("AnalysisDeviationToolTargetSwap", OptionButtonStyle.ImageAndText));
      targetContainer.SubItems.Add(CreateCheckBox("AnalysisDeviationToolTargetShow"));
      // Its Update handler disables transparent while show is off.
      targetContainer.SubItems.Add(CreateIndentedContainer(CreateCheckBox("AnalysisDeviationToolTargetTransparent")));

      // Results: the largest deviations inside and outside are shown, not edited.
      IOptionGroup resultContainer = CreateItemContainer();
      this.insideDeviationtxt = CreateTextInput(resultContainer.SubItems, OptionValueType.Length, () => Resources.AnalysisDeviationToolMaxInsideDeviationLabel, tool, index++);
      // UpdateDeivationMinMaxControls fills these fields from MaxDistance and from the magnitude
      // of MinDistance.
      this.insideDeviationtxt.ReadOnly = true;
      this.outsideDeviationTxt = CreateTextInput(resultContainer.SubItems, OptionValueType.Length, () => Resources.AnalysisDeviationToolMaxOutsideDeviationLabel, tool, index++);
      this.outsideDeviationTxt.ReadOnly = true;
      IOptionGroup toleranceRow = CreateItemContainer(OptionGroupOrientation.Horizontal);
      this.deviationToleranceInput = CreateTextInput(toleranceRow.SubItems, OptionValueType.Length, () => Resources.AnalysisDeviationToolToleranceLabel, tool, index++);
      this.deviationToleranceInput.SetValue(this.defaultTolerance);
      // The slider runs from 0 to the resolution; ToleranceSlider_ValueChange turns its position
      // into a tolerance.
      this.toleranceSlider = CreateSliderDropdownButton(tool, index++, null, 8, false);
      this.toleranceSlider.Minimum = 0;
      this.toleranceSlider.Maximum = this.toleranceSliderResolution;
      toleranceRow.SubItems.Add(this.toleranceSlider);
      resultContainer.SubItems.Add(toleranceRow);

      // Colours and the width of the transition between them.
      IOptionGroup colorContainer = CreateItemContainer();
      this.insideColor = CreateColorDropdown(colorContainer.SubItems, () => Resources.AnalysisDeviationToolInsideColorLabel, tool, index++);
      this.insideColor.Value = this.defaultInsideColor;
      this.outsideColor = CreateColorDropdown(colorContainer.SubItems, () => Resources.AnalysisDeviationToolOutsideColorLabel, tool, index++);
      this.outsideColor.Value = this.defaultOutsideColor;
      this.toleranceColor = CreateColorDropdown(colorContainer.SubItems, () => Resources.AnalysisDeviationToolTolerantColorLabel, tool, index++);
      this.toleranceColor.Value = this.defaultToleranceColor;
      this.transitionPercentInput = CreateTextInput(colorContainer.SubItems, OptionValueType.Percentage, () => Resources.AnalysisDeviationToolTransitionPercentLabel, tool, index++, 0, true, true);
      this.transitionPercentInput.SetValue(this.defaultColorTransition);

      // Sampling: whole body, a fraction of the source diameter or a length; then the graphics.
      IOptionGroup samplingContainer = CreateItemContainer();
      // Body and the two radio text inputs share one group name and form the sampling choice;
      // shading and porcupine below use a second group name.
      samplingContainer.SubItems.Add(CreateRadioButton("AnalysisDeviationToolSamplingBody", "AnalysisDeviationToolGroup"));
      this.samplingPercentInput = CreateSelfContainedRadioButtonTextInput(samplingContainer.SubItems, OptionValueType.Percentage, tool, index++, "AnalysisDeviationToolSamplingPercent", "AnalysisDeviationToolGroup");
      this.samplingPercentInput.SetValue(this.defaultSamplingPercent);
      this.samplingLengthInput = CreateSelfContainedRadioButtonTextInput(samplingContainer.SubItems, OptionValueType.Length, tool, index++, "AnalysisDeviationToolSamplingLength", "AnalysisDeviationToolGroup");
      samplingContainer.SubItems.Add(CreateCheckBox("AnalysisDeviationToolSamplePoints"));
      samplingContainer.SubItems.Add(CreateRadioButton("AnalysisDeviationToolGraphicsShading", "AnalysisDeviationToolGraphics"));
      samplingContainer.SubItems.Add(CreateRadioButton("AnalysisDeviationToolGraphicsPorcupine", "AnalysisDeviationToolGraphics"));

      // Sections are added in the order target, results, colours, sampling, with a spacer of
      // verticalSpacing between each pair.
      SubItems.Add(targetContainer);
      SubItems.Add(CreateVerticalSpacer(this.verticalSpacing));
      SubItems.Add(resultContainer);
      SubItems.Add(CreateVerticalSpacer(this.verticalSpacing));
      SubItems.Add(colorContainer);
      SubItems.Add(CreateVerticalSpacer(this.verticalSpacing));
      SubItems.Add(samplingContainer);

      // Each of these is taken off again in Dispose.
      this.analysisDeviationToolTargetSwap.Execute += AnalysisDeviationToolTargetSwap_Execute;
      this.analysisDeviationToolTargetSwap.Update += AnalysisDeviationToolTargetSwap_Update;
      this.analysisDeviationToolSamplingBody.Execute += this.AnalysisDeviationToolSamplingBody_Execute;
      this.analysisDeviationToolSamplingBody.Update += this.AnalysisDeviationToolSamplingBody_Update;
      this.analysisDeviationToolSamplingPercent.Execute += this.AnalysisDeviationToolSamplingPercent_Execute;
      this.analysisDeviationToolSamplingPercent.Update += this.AnalysisDeviationToolSamplingPercent_Update;
      this.analysisDeviationToolSamplingLength.Execute += this.AnalysisDeviationToolSamplingLength_Execute;
      this.analysisDeviationToolSamplingLength.Update += this.AnalysisDeviationToolSamplingLength_Update;
      this.analysisDeviationToolGraphicsShading.Execute += this.AnalysisDeviationToolGraphicsShading_Execute;
      this.analysisDeviationToolGraphicsShading.Update += this.AnalysisDeviationToolGraphicsShading_Update;
      this.analysisDeviationToolGraphicsPorcupine.Execute += this.AnalysisDeviationToolGraphicsPorcupine_Execute;
      this.analysisDeviationToolGraphicsPorcupine.Update += this.AnalysisDeviationToolGraphicsPorcupine_Update;
      this.analysisDeviationToolSamplePoints.Execute += this.AnalysisDeviationToolSamplePoints_Execute;
      this.analysisDeviationToolSamplePoints.Update += this.AnalysisDeviationToolSamplePoints_Update;
      this.analysisDeviationToolTargetShow.Execute += this.AnalysisDeviationToolTargetShow_Execute;
      this.analysisDeviationToolTargetShow.Update += this.AnalysisDeviationToolTargetShow_Update;
      this.analysisDeviationToolTargetTransparent.Execute += this.AnalysisDeviationToolTargetTransparent_Execute;
      this.analysisDeviationToolTargetTransparent.Update += this.AnalysisDeviationToolTargetTransparent_Update;
      // Hooked to both ValueChanging and ValueChanged, so the tolerance and scene update while the
      // slider moves and again when it settles.
      this.toleranceSlider.ValueChanging += ToleranceSlider_ValueChange;
      this.toleranceSlider.ValueChanged += ToleranceSlider_ValueChange;
    }

    public int DefaultToleranceSliderResolution => toleranceSliderResolution;

    public double DefaultToleranceValue => defaultTolerance;

    public INumericInputOption DeviationToleranceOption => deviationToleranceInput;

    public ISliderOption<int> ToleranceSliderInput => toleranceSlider;

    public INumericInputOption SamplingLengthInputOption => samplingLengthInput;

    public INumericInputOption SamplingPercentInputOption => samplingPercentInput;

    public IColorOption InsideColorInput => insideColor;

    public IColorOption OutsideColorInput => outsideColor;

    public IColorOption ToleranceColorInput => toleranceColor;

    public INumericInputOption TransitionPercentInputOption => transitionPercentInput;

    /// <summary>
    /// Asks the tool afresh on every read and returns the out value without looking at the call's
    /// boolean result. Handlers that read Data several times make several calls.
    /// </summary>
    public AnalysisDeviationData Data
    {
      get
      {
        tool.TryGetAnalysisDeviationData(window, out AnalysisDeviationData data);
        return data;
      }
    }

    /// <summary>
    /// Maps slider position to a tolerance as a fraction of AbsDistance. With resolution 100,
    /// position 25 and AbsDistance 0.004, the tolerance is 25 / 100 × 0.004 = 0.001. The cast to
    /// double comes before the division, because integer 25 / 100 would give 0. The value goes to
    /// the text input and the data, the data recomputes its tolerance state, and the scene redraws.
    /// </summary>
    private void ToleranceSlider_ValueChange(object sender, EventArgs e)
    {
      var tolerance = (double)toleranceSlider.Value / toleranceSliderResolution * Data.AbsDistance;
      deviationToleranceInput.SetValue(tolerance);
      Data.Tolerance = tolerance;
      Data.UpdateTolerance();
      RefreshScene();
    }

    /// <summary>
    /// Inverse of the slider mapping, rounded up: tolerance 0.0011 over AbsDistance 0.004 gives
    /// 27.5, so the slider shows 28. A zero AbsDistance gives position 0 and disables the slider,
    /// which avoids the division. The HUD primary slider gets the same position and enabled state
    /// when the tool has that group.
    /// </summary>
    private void UpdateToleranceSlider(AnalysisDeviationData data)
    {
      var sliderTol = Accuracy.LengthIsZero(data.AbsDistance) ? 0 :
        (int)Math.Ceiling(data.Tolerance / data.AbsDistance * toleranceSliderResolution);
      this.toleranceSlider.SetValue(sliderTol);
      this.toleranceSlider.Enabled = !Accuracy.LengthIsZero(data.AbsDistance);
      var hudPrimaryInfo = tool.HudPrimaryOptionGroup as HudAnalysisDeviationToolPrimaryOptionsGroup;
      if (hudPrimaryInfo != null)
      {
        hudPrimaryInfo.HudToleranceSlider.SetValue(sliderTol);
        hudPrimaryInfo.HudToleranceSlider.Enabled = !Accuracy.LengthIsZero(data.AbsDistance);
      }
    }

    /// <summary>
    /// Base disposal runs first, then the handlers hooked in the constructor are removed. The
    /// commands come from the shared UICommandManager instance, so without this removal they would
    /// keep calling into the disposed group.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (disposing)
      {
        this.analysisDeviationToolTargetSwap.Execute -= AnalysisDeviationToolTargetSwap_Execute;
        this.analysisDeviationToolTargetSwap.Update -= AnalysisDeviationToolTargetSwap_Update;

        this.analysisDeviationToolSamplingBody.Execute -= this.AnalysisDeviationToolSamplingBody_Execute;
        this.analysisDeviationToolSamplingBody.Update -= this.AnalysisDeviationToolSamplingBody_Update;
        this.analysisDeviationToolSamplingPercent.Execute -= this.AnalysisDeviationToolSamplingPercent_Execute;
        this.analysisDeviationToolSamplingPercent.Update -= this.AnalysisDeviationToolSamplingPercent_Update;
        this.analysisDeviationToolSamplingLength.Execute -= this.AnalysisDeviationToolSamplingLength_Execute;
        this.analysisDeviationToolSamplingLength.Update -= this.AnalysisDeviationToolSamplingLength_Update;

        this.analysisDeviationToolGraphicsShading.Execute -= this.AnalysisDeviationToolGraphicsShading_Execute;
        this.analysisDeviationToolGraphicsShading.Update -= this.AnalysisDeviationToolGraphicsShading_Update;
        this.analysisDeviationToolGraphicsPorcupine.Execute -= this.AnalysisDeviationToolGraphicsPorcupine_Execute;
        this.analysisDeviationToolGraphicsPorcupine.Update -= this.AnalysisDeviationToolGraphicsPorcupine_Update;

        this.analysisDeviationToolSamplePoints.Execute -= this.AnalysisDeviationToolSamplePoints_Execute;
        this.analysisDeviationToolSamplePoints.Update -= this.AnalysisDeviationToolSamplePoints_Update;

        this.analysisDeviationToolTargetShow.Execute -= this.AnalysisDeviationToolTargetShow_Execute;
        this.analysisDeviationToolTargetShow.Update -= this.AnalysisDeviationToolTargetShow_Update;
        this.analysisDeviationToolTargetTransparent.Execute -= this.AnalysisDeviationToolTargetTransparent_Execute;
        this.analysisDeviationToolTargetTransparent.Update -= this.AnalysisDeviationToolTargetTransparent_Update;

        this.toleranceSlider.ValueChanging -= ToleranceSlider_ValueChange;
        this.toleranceSlider.ValueChanged -= ToleranceSlider_ValueChange;
      }
    }

    /// <summary>
    /// Redraws scene segments; the curvature group's change handler asks for an overlay update
    /// instead.
    /// </summary>
    private void RefreshScene()
    {
      this.window.UpdateScenes(UpdateSceneType.Segment, false, false);
    }

    /// <summary>
    /// Runs the base handling first, then the source decides which data field is written. A
    /// tolerance change also resyncs the slider. Each sampling input derives the other from
    /// SourceDiameter, recomputes the deviation through the tool and refreshes the result fields.
    /// Any source, matched or not, ends in a segment redraw.
    /// </summary>
    public override void OnValueChanged(IOption source)
    {
      base.OnValueChanged(source);

      if (source == deviationToleranceInput)
      {
        Data.Tolerance = deviationToleranceInput.Value;
        Data.UpdateTolerance();
        this.UpdateToleranceSlider(Data);
      }
      else if(source == this.insideColor)
      {
        Data.NegColor = this.insideColor.Value;
      }
      else if(source == this.outsideColor)
      {
        Data.PosColor = this.outsideColor.Value;
      }
      else if(source == this.toleranceColor)
      {
        Data.EqlColor = this.toleranceColor.Value;
      }
      else if(source == this.transitionPercentInput)
      {
        Data.ColorTransition = (float)this.transitionPercentInput.Value;
      }
      else if (source == samplingLengthInput)
      {
        Data.SamplingLength = samplingLengthInput.Value;
        // Example: length 2 with source diameter 100 gives 0.02. A zero length over a zero
        // diameter gives NaN, and the percentage then keeps its old value.
        double percent = Data.SamplingLength / Data.SourceDiameter;
        if (!double.IsNaN(percent))
        {

          Data.SamplingPercentage = percent;
          samplingPercentInput.SetValue(percent);
        }
        // Recomputes the deviation with the new sampling before the result fields and slider are
        // refreshed from it.
        tool.UpdateDeviationData();
        UpdateDeivationMinMaxControls(Data, SetUnitsCommand.GetUnits(window));
      }
      else if (source == samplingPercentInput)
      {
        Data.SamplingPercentage = samplingPercentInput.Value;
        // Example: 0.02 × 100 gives a length of 2; a NaN product leaves the length unchanged.
        double l = Data.SamplingPercentage * Data.SourceDiameter;
        if (!double.IsNaN(l))
        {
          Data.SamplingLength = l;
          samplingLengthInput.SetValue(l);
        }
        tool.UpdateDeviationData();
        UpdateDeivationMinMaxControls(Data, SetUnitsCommand.GetUnits(window));
      }
      RefreshScene();
    }

    /// <summary>
    /// Transparent can be toggled only while the target is shown.
    /// </summary>
    private void AnalysisDeviationToolTargetTransparent_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Checked = TransparentTarget;
      command.Enabled = ShowTarget;
    }

    /// <summary>
    /// Toggles the local flag, copies it into the data, and has the tool restyle the target with
    /// the data's current show and transparency values.
    /// </summary>
    private void AnalysisDeviationToolTargetTransparent_Execute(object sender, UICommandEventArgs e)
    {
      TransparentTarget = !TransparentTarget;
      Data.TransparentTarget = TransparentTarget;
      this.tool.UpdateTargetAppearance(Data.Target, Data.ShowTarget, Data.TransparentTarget);
      RefreshScene();
    }

    private void AnalysisDeviationToolTargetShow_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Checked = ShowTarget;
    }

    /// <summary>
    /// Same pattern as transparent; hiding the target also disables the transparent command on its
    /// next Update.
    /// </summary>
    private void AnalysisDeviationToolTargetShow_Execute(object sender, UICommandEventArgs e)
    {
      ShowTarget = !ShowTarget;
      Data.ShowTarget = ShowTarget;
      this.tool.UpdateTargetAppearance(Data.Target, Data.ShowTarget, Data.TransparentTarget);
      RefreshScene();
    }

    private void AnalysisDeviationToolTargetSwap_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
    }

    /// <summary>
    /// Passes the opposite of the current Reverse flag, so each click asks for the other
    /// orientation.
    /// </summary>
    private void AnalysisDeviationToolTargetSwap_Execute(object sender, UICommandEventArgs e)
    {
      tool.SwapSourceTarget(window, !Data.Reverse);
      RefreshScene();
    }

    private void AnalysisDeviationToolSamplePoints_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Checked = ShowSamplingPoints;
    }

    private void AnalysisDeviationToolSamplePoints_Execute(object sender, UICommandEventArgs e)
    {
      ShowSamplingPoints = !ShowSamplingPoints;
      Data.ShowSamplingPoints = ShowSamplingPoints;
      RefreshScene();
    }

    private void AnalysisDeviationToolGraphicsPorcupine_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Checked = DeviationGraphics == AnalysisDeviationGraphicsMode.Porcupine;
    }

    /// <summary>
    /// The graphics mode is set, not toggled: picking the mode already chosen changes nothing but
    /// still redraws.
    /// </summary>
    private void AnalysisDeviationToolGraphicsPorcupine_Execute(object sender, UICommandEventArgs e)
    {
      DeviationGraphics = AnalysisDeviationGraphicsMode.Porcupine;
      Data.GraphicsMode = DeviationGraphics;
      RefreshScene();
    }

    private void AnalysisDeviationToolGraphicsShading_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Checked = DeviationGraphics == AnalysisDeviationGraphicsMode.Shading;
    }

    private void AnalysisDeviationToolGraphicsShading_Execute(object sender, UICommandEventArgs e)
    {
      DeviationGraphics = AnalysisDeviationGraphicsMode.Shading;
      Data.GraphicsMode = DeviationGraphics;
      RefreshScene();
    }

    private void AnalysisDeviationToolSamplingLength_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Checked = DeviationSamplingMode == AnalysisDeviationSamplingMode.Length;
    }

    /// <summary>
    /// Switches the mode, then reruns the length branch of OnValueChanged, so the percentage is
    /// derived from the current length, the deviation is recomputed and the scene redraws.
    /// </summary>
    private void AnalysisDeviationToolSamplingLength_Execute(object sender, UICommandEventArgs e)
    {
      DeviationSamplingMode = AnalysisDeviationSamplingMode.Length;
      Data.SamplingMode = DeviationSamplingMode;
      this.OnValueChanged(samplingLengthInput);
    }

    private void AnalysisDeviationToolSamplingPercent_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Checked = DeviationSamplingMode == AnalysisDeviationSamplingMode.Percentage;
    }

    /// <summary>
    /// Mirror of the length case: the current percentage drives the derived length.
    /// </summary>
    private void AnalysisDeviationToolSamplingPercent_Execute(object sender, UICommandEventArgs e)
    {
      DeviationSamplingMode = AnalysisDeviationSamplingMode.Percentage;
      Data.SamplingMode = DeviationSamplingMode;
      this.OnValueChanged(samplingPercentInput);
    }

    private void AnalysisDeviationToolSamplingBody_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Checked = DeviationSamplingMode == AnalysisDeviationSamplingMode.Body;
    }

    /// <summary>
    /// Body mode has no input of its own, so the recompute, field refresh and redraw are done here
    /// directly.
    /// </summary>
    private void AnalysisDeviationToolSamplingBody_Execute(object sender, UICommandEventArgs e)
    {
      DeviationSamplingMode = AnalysisDeviationSamplingMode.Body;
      Data.SamplingMode = DeviationSamplingMode;
      tool.UpdateDeviationData();
      UpdateDeivationMinMaxControls(Data ,SetUnitsCommand.GetUnits(window));
      RefreshScene();
    }

    public Color DeviationDefaultNegColor => defaultInsideColor;

    public Color DeviationDefaultPosColor => defaultOutsideColor;

    /// <summary>
    /// Unlike the inside and outside colours, the tolerance colour is exposed for writing and is
    /// backed directly by its dropdown.
    /// </summary>
    public Color DeviationEqlColor
    {
      get => this.toleranceColor.Value;
      set
      {
        this.toleranceColor.Value = value;
      }
    }

    public Color DefaultToleranceColorValue => defaultToleranceColor;
    /// <summary>
    /// This and the mode and toggle properties below start at their type defaults and change only
    /// through the Execute handlers or UpdateDeviationControls.
    /// </summary>
    public AnalysisDeviationGraphicsMode DeviationGraphics { get; private set; }

    public double DeviationSamplingLength => this.samplingLengthInput.Value;

    public AnalysisDeviationSamplingMode DeviationSamplingMode { get; private set; }

    public double DeviationSamplingPercentage => this.samplingPercentInput.Value;

    public double DeviationTolerance => this.deviationToleranceInput.Value;

    public bool ShowSamplingPoints { get; private set; }

    public bool ShowTarget { get; private set; }

    public bool TransparentTarget { get; private set; }

    protected override string HeaderText => Resources.AnalysisDeviationToolOptionGroupHeader;
    protected override string HeaderImageKey => "OptionsGear";

    /// <summary>
    /// Pushes results from a data object into the controls: the largest outside deviation, the
    /// largest inside deviation as a positive number (-0.3 shows as 0.3), the slider and the HUD
    /// copies. When SourceDiameter is non-zero it also fills both sampling inputs.
    /// </summary>
    public void UpdateDeivationMinMaxControls(AnalysisDeviationData data, IUnits units)
    {
      outsideDeviationTxt.SetValue(data.MaxDistance);
      insideDeviationtxt.SetValue(Math.Abs(data.MinDistance));
      this.UpdateToleranceSlider(data);

      this.HUD_UpdateDeivationMinMaxControls(data, units);

      if (!Accuracy.LengthIsZero(data.SourceDiameter))
      {
        double imprementationLength = data.SamplingPercentage * data.SourceDiameter;
        double imprementationPercetge = data.SamplingLength / data.SourceDiameter;
        // In Length mode the length is kept and the percentage derived; in any other mode the
        // percentage is kept and the length derived. Example: percentage 0.02 and diameter 50 give
        // a length of 1.
        samplingLengthInput.SetValue(data.SamplingMode == AnalysisDeviationSamplingMode.Length ? data.SamplingLength : imprementationLength);
        samplingPercentInput.SetValue(data.SamplingMode != AnalysisDeviationSamplingMode.Length ? data.SamplingPercentage : imprementationPercetge);
      }
    }

    /// <summary>
    /// Loads a whole data object into the group: result fields and sampling first, then tolerance,
    /// colours and the mode and toggle properties, and finally the HUD groups. The Update handlers
    /// read those properties, so the command check states follow the data.
    /// </summary>
    public void UpdateDeviationControls(AnalysisDeviationData data)
    {
      UpdateDeivationMinMaxControls(data, SetUnitsCommand.GetUnits(window));
      this.deviationToleranceInput.SetValue(data.Tolerance);
      this.insideColor.Value = data.NegColor;
      this.outsideColor.Value = data.PosColor;
      this.toleranceColor.Value = data.EqlColor;
      TransparentTarget = data.TransparentTarget;
      ShowSamplingPoints = data.ShowSamplingPoints;
      ShowTarget = data.ShowTarget;
      DeviationGraphics = data.GraphicsMode;
      DeviationSamplingMode = data.SamplingMode;
      HUD_UpdateDeviationControls(data);
    }

    /// <summary>
    /// Sets only the HUD result fields, and does nothing when the tool's primary HUD group is not
    /// of this type.
    /// </summary>
    public void HUD_UpdateDeivationMinMaxControls(AnalysisDeviationData data, IUnits units)
    {
      var hudPrimaryInfo = tool.HudPrimaryOptionGroup as HudAnalysisDeviationToolPrimaryOptionsGroup;
      if (hudPrimaryInfo != null)
      {
        hudPrimaryInfo.HudOutsideDeviationInput.Value = data.MaxDistance;
        hudPrimaryInfo.HudInsideDeviationInput.Value = Math.Abs(data.MinDistance);
      }
    }

    /// <summary>
    /// Copies tolerance, results and the three colours into the HUD groups; each step is skipped
    /// when the tool does not expose a group of the expected type.
    /// </summary>
    private void HUD_UpdateDeviationControls(AnalysisDeviationData data)
    {
      var hudPrimaryInfo = tool.HudPrimaryOptionGroup as HudAnalysisDeviationToolPrimaryOptionsGroup;
      if (hudPrimaryInfo != null)
      {
        hudPrimaryInfo.HudDeviationToleranceInput.Value = data.Tolerance;
        hudPrimaryInfo.HudInsideDeviationInput.Value = Math.Abs(data.MinDistance);
        hudPrimaryInfo.HudOutsideDeviationInput.Value = data.MaxDistance;
      }
      var hudExpendInfo = tool.HudExpendOptionGroup as HudAnalysisDeviationToolExpendOptionsGroup;
      if (hudExpendInfo != null)
      {
        hudExpendInfo.HudInsideColor.Value = data.NegColor;
        hudExpendInfo.HudOutsideColor.Value = data.PosColor;
        hudExpendInfo.HudToleranceColor.Value = data.EqlColor;
      }
    }
  }
}
