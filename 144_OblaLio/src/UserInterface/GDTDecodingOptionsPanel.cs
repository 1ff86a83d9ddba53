/*
 * Builds the option panel groups of a GD&T decoding tool and hands their sliders, check box and
 * visibility switches to the tool. Each visibility setter changes one group and then refreshes the
 * shared panel, so the new layout shows at once. The tolerance explorer group works out MMC and
 * LMC sizes from a design size and its tolerances. It keeps an actual-size box and a slider in
 * step, and sets highlight flags that the scene redraw reads while the pointer rests on a size
 * box. The other groups each hold one slider, or an input plus a slider, under a header.
 */
using OblaLio;
using OblaLio.Properties;
using System;
using System.Drawing;
using DevComponents.DotNetBar;

#nullable disable
namespace OblaLio.UserInterface
{
  internal class GDTDecodingOptionsPanel
  {
    private readonly GDTDecodingTool tool;
    private readonly GDTDecodingOptionsPanel.ExaggerationOptionsPanelGroup exGroup;
    private readonly GDTDecodingOptionsPanel.TransparencyOptionsPanelGroup trGroup;
    private readonly GDTDecodingOptionsPanel.FRTZFOptionsPanelGroup frtzfGroup;
    private readonly GDTDecodingOptionsPanel.CircularRunoutPanelGroup circularRunoutGroup;
    private readonly GDTDecodingOptionsPanel.EnvelopeRulePanelGroup envelopeRuleGroup;
    private readonly GDTDecodingOptionsPanel.ToleranceExplorerPanelGroup toleranceExplorerGroup;
    private readonly IDynamicToolOptionsPanel Panel;

    /// <summary>
    /// Redraws the shared panel; each visibility setter below calls it right after changing its
    /// group.
    /// </summary>
    public void Refresh() => this.Panel.Refresh();

    public bool FRTZFVisible
    {
      get => this.frtzfGroup.Visible;
      set
      {
        this.frtzfGroup.Visible = value;
        this.Refresh();
      }
    }

    public bool CircularRunoutVisible
    {
      get => this.circularRunoutGroup.Visible;
      set
      {
        this.circularRunoutGroup.Visible = value;
        this.Refresh();
      }
    }

    public bool EnvelopeRuleVisible
    {
      get => this.envelopeRuleGroup.Visible;
      set
      {
        this.envelopeRuleGroup.Visible = value;
        this.Refresh();
      }
    }

    public GDTDecodingOptionsPanel.ToleranceExplorerPanelGroup ToleranceExplorerGroup => this.toleranceExplorerGroup;

    public ISliderOption<int> FineTuningSlider => this.exGroup.FineTuningSlider;

    public GDTDecodingOptionsPanel.ExaggerationOptionsPanelGroup ExaggerationGroup => this.exGroup;

    public ISliderOption<int> TransparencySliderItem => this.trGroup.TransparencySliderItem;

    public ISliderOption<int> FRTZFSliderItem => this.frtzfGroup.FRTZFSliderItem;

    public ISliderOption<int> CircularRunoutSliderItem
    {
      get => this.circularRunoutGroup.CircularRunoutSliderItem;
    }

    public SliderItem EnvelopeRuleSliderItem => this.envelopeRuleGroup.EnvelopeRuleSliderItem;

    /// <summary>
    /// Shows or hides the envelope rule slider together with its MMC and LMC labels; the container
    /// itself is not touched.
    /// </summary>
    public void MakeEnvelopeContainerVisible(bool makeVisible)
    {
      this.envelopeRuleGroup.MakeLabelItemVisible(makeVisible);
    }

    /// <summary>
    /// Reads the bonus check box of the tolerance explorer group, not of the envelope rule group.
    /// </summary>
    public bool IsEnvelopeRuleBoxChecked()
    {
      return this.toleranceExplorerGroup.ApplyEnvelopeRuleBonusCheckBoxItem.Checked;
    }

    /// <summary>
    /// Keeps three views of one feature in step: the MMC, LMC and design size boxes, an actual-size
    /// box bounded by MMC and LMC, and a slider whose value 50 stands for the midpoint of that
    /// range.
    /// </summary>
    internal sealed class ToleranceExplorerPanelGroup : DynamicToolOptionsPanelGroup
    {
      private readonly GDTDecodingTool tool;
      private readonly TextInput actualSize;
      private readonly TextInput mmcSize;
      private readonly TextInput lmcSize;
      private readonly TextInput designSize;
      private readonly TextInput formBonus;
      private readonly LabelItem sliderLowerBoundLabel;
      private readonly LabelItem sliderUpperBoundLabel;
      private readonly CheckBoxItem applyEnvelopeRuleBonusCheckBoxItem;
      private readonly SliderItem sliderActualSize;
      /// <summary>
      /// Null until UpdateValues first runs, which IsShaft reads as a hole.
      /// </summary>
      private bool? isShaftFeature;
      /// <summary>
      /// Set by the slider's ValueChanged handler and cleared at the end of UpdateValues; it
      /// decides whether the slider or the actual-size box drives the next update.
      /// </summary>
      private bool sliderChanged;
      public SliderItem SliderActualSize => this.sliderActualSize;

      public CheckBoxItem ApplyEnvelopeRuleBonusCheckBoxItem => this.applyEnvelopeRuleBonusCheckBoxItem;

      public bool IsShaft => this.isShaftFeature ?? false;

      /// <summary>
      /// These flags are set by the mouse handlers below and read when the scene redraws, to
      /// highlight the matching part of the dimension.
      /// </summary>
      public bool HighlightDimPlusTol { get; set; }

      public bool HighlightDimMinusTol { get; set; }

      public bool HighlightDimValue { get; set; }

      /// <summary>
      /// The minus tolerance is added, not subtracted, so it is expected as a signed value; the
      /// feature type decides which tolerance yields MMC and which yields LMC.
      /// </summary>
      public void UpdateValues(double designDim, double plus, double minus, bool isShaft)
      {
        Color yellow = Color.Yellow;
        Color maroon = Color.DarkRed;
        Color white = Color.White;
        Color black = Color.Black;
        // Plus and minus highlights are cleared here, but the design value highlight is left as it
        // was.
        this.HighlightDimMinusTol = this.HighlightDimPlusTol = false;
        this.isShaftFeature = new bool?(isShaft);
        double offsetFromMiddle;
        // For a shaft MMC is the largest size: design 10, plus 0.1, minus -0.1 gives MMC 10.1 and
        // LMC 9.9, so the actual size runs from LMC up to MMC.
        if (isShaft)
        {
          this.sliderLowerBoundLabel.Text = "LMC";
          this.sliderUpperBoundLabel.Text = "MMC";
          double lmcValue = designDim + minus;
          this.lmcSize.SetValue(lmcValue);
          // The box at the range's lower end is yellow and the one at its upper end dark red,
          // which is why the colours swap between the two branches.
          this.lmcSize.BackColor = yellow;
          this.lmcSize.ForeColor = black;
          double mmcValue = designDim + plus;
          this.mmcSize.SetValue(mmcValue);
          this.mmcSize.BackColor = maroon;
          this.mmcSize.ForeColor = white;
          this.actualSize.MaximumValue = new double?(mmcValue);
          this.actualSize.MinimumValue = new double?(lmcValue);
        }
        else
        {
          // For a hole MMC is the smallest size: design 10, plus 0.1, minus -0.1 gives MMC 9.9 and
          // LMC 10.1, so the actual size runs from MMC up to LMC.
          this.sliderLowerBoundLabel.Text = "MMC";
          this.sliderUpperBoundLabel.Text = "LMC";
          double lmcValue = designDim + plus;
          this.lmcSize.SetValue(lmcValue);
          this.lmcSize.BackColor = maroon;
          this.lmcSize.ForeColor = white;
          double mmcValue = designDim + minus;
          this.mmcSize.SetValue(mmcValue);
          this.mmcSize.BackColor = yellow;
          this.mmcSize.ForeColor = black;
          this.actualSize.MaximumValue = new double?(lmcValue);
          this.actualSize.MinimumValue = new double?(mmcValue);
        }
        this.designSize.SetValue(designDim);
        // Midpoint of the allowed range, the size that slider value 50 maps to.
        double middleSize = (this.actualSize.MaximumValue.Value + this.actualSize.MinimumValue.Value) / 2.0;
        // A moved slider sets the actual size; otherwise the actual-size box moves the slider.
        // Example: range 9.9 to 10.1, slider 75 gives offset 0.05 and actual size 10.05.
        if (sliderChanged)
        {
          offsetFromMiddle = this.ConvertFromSlider(this.sliderActualSize.Value, this.actualSize.MaximumValue.Value, this.actualSize.MinimumValue.Value);
          this.actualSize.SetValue(middleSize + offsetFromMiddle);
        }
        else
        {
          offsetFromMiddle = this.actualSize.Value - middleSize;
          this.sliderActualSize.Value = this.ConvertToSlider(offsetFromMiddle, this.actualSize.MaximumValue.Value, this.actualSize.MinimumValue.Value);
        }
        // Form bonus is the distance of the actual size from MMC, and zero when the
        // tool's envelope rule bonus is off. Example: a hole at 10.1 with MMC 9.9 gives 0.2.
        this.formBonus.SetValue(this.tool.EnvelopeRuleApplyBonus ? (isShaft ? this.actualSize.MaximumValue.Value - this.actualSize.Value : this.actualSize.Value - this.actualSize.MinimumValue.Value) : 0.0);
        // Cleared so a later update without a slider move lets the actual-size box drive again.
        this.sliderChanged = false;
      }

      /// <summary>
      /// Offset from the middle is width × (s − 50) / 100, so 0 gives −width/2, 50 gives 0 and 100
      /// gives +width/2.
      /// </summary>
      private double ConvertFromSlider(int sliderValue, double upperLimit, double lowerLimit)
      {
        return Math.Abs(upperLimit - lowerLimit) * ((double) sliderValue - 50.0) / 100.0;
      }

      /// <summary>
      /// Inverse of ConvertFromSlider, rounded to the nearest whole value: with width 0.2, an
      /// offset of -0.03 gives 100 × -0.03 / 0.2 + 50 = 35.
      /// </summary>
      private int ConvertToSlider(double value, double upperLimit, double lowerLimit)
      {
        return (int) Math.Round(100.0 * value / Math.Abs(upperLimit - lowerLimit) + 50.0);
      }

      protected override string HeaderText => Resources.GDTDecodingTolExplorerHeader;

      protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;

      /// <summary>
      /// Whenever the group is shown or hidden, every highlight is cleared and the slider recentred
      /// at 50 before the base class handles the change.
      /// </summary>
      protected override void OnVisibleChanged(bool bVisible)
      {
        this.HighlightDimPlusTol = this.HighlightDimMinusTol = this.HighlightDimValue = false;
        this.sliderActualSize.Value = 50;
        base.OnVisibleChanged(bVisible);
      }

      /// <summary>
      /// Only marks the move; the slider's value is turned into a size on the next UpdateValues
      /// call.
      /// </summary>
      private void sliderActualSize_ValueChanged(object sender, EventArgs e)
      {
        this.sliderChanged = true;
      }

      /// <summary>
      /// MMC comes from the plus tolerance for a shaft and the minus one for a hole, so that
      /// tolerance is highlighted; the visual scene update redraws so the flag shows.
      /// </summary>
      private void MmcSizeTextBoxItem_MouseEnter(object sender, EventArgs e)
      {
        if (this.IsShaft)
          this.HighlightDimPlusTol = true;
        else
          this.HighlightDimMinusTol = true;
        InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Visual, false, true);
      }

      /// <summary>
      /// LMC uses the opposite tolerance to MMC: minus for a shaft, plus for a hole.
      /// </summary>
      private void LmcSizeTextBoxItem_MouseEnter(object sender, EventArgs e)
      {
        if (this.IsShaft)
          this.HighlightDimMinusTol = true;
        else
          this.HighlightDimPlusTol = true;
        InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Visual, false, true);
      }

      private void DesignSizeTextBoxItem_MouseEnter(object sender, EventArgs e)
      {
        this.HighlightDimValue = true;
        InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Visual, false, true);
      }

      /// <summary>
      /// Shared leave handler for the size boxes: clears all three highlights and redraws.
      /// </summary>
      private void TextBoxItem_MouseLeave(object sender, EventArgs e)
      {
        this.HighlightDimMinusTol = this.HighlightDimPlusTol = this.HighlightDimValue = false;
        InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Visual, false, true);
      }
    }

    internal sealed class ExaggerationOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
      private readonly ISliderOption<int> fineTuningSliderItem;
      private readonly INumericInputOption textBox;

      public ISliderOption<int> FineTuningSlider => this.fineTuningSliderItem;

      public INumericInputOption TextBox => this.textBox;

      /// <summary>
      /// The exaggeration factor box above its fine tuning slider.
      /// </summary>
      public ExaggerationOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
        : base(panel)
      {
        // The input is created straight into SubItems, while the slider is created separately and
        // added after it, so it sits below the input.
        this.textBox = this.CreateTextInput(this.SubItems, OptionValueType.Double, () => Resources.Exaggeration, hasIsActive, 0);
        this.fineTuningSliderItem = this.CreateSlider(hasIsActive, 1);
        this.SubItems.Add(this.fineTuningSliderItem);
      }

      protected override string HeaderText => Resources.Exaggeration;

      protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;
    }

    /// <summary>
    /// Like the groups after it, this creates one slider in its constructor and adds it as the
    /// group's only sub-item.
    /// </summary>
    private sealed class TransparencyOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
      private readonly ISliderOption<int> transparencySliderItem;

      public TransparencyOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
        : base(panel)
      {
        this.transparencySliderItem = this.CreateSlider(hasIsActive, 0);
        this.SubItems.Add(this.transparencySliderItem);
      }

      public ISliderOption<int> TransparencySliderItem => this.transparencySliderItem;

      protected override string HeaderText => Resources.Transparency;

      protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;
    }

    private sealed class FRTZFOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
      private readonly ISliderOption<int> SliderItemFRTZF;

      public FRTZFOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
        : base(panel)
      {
        this.SliderItemFRTZF = this.CreateSlider(hasIsActive, 0);
        this.SubItems.Add(this.SliderItemFRTZF);
      }

      public ISliderOption<int> FRTZFSliderItem => this.SliderItemFRTZF;

      protected override string HeaderText => Resources.GDTDecodingFRTZFOptionsHeader;

      protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;
    }

    private sealed class CircularRunoutPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
      private readonly ISliderOption<int> circularRunoutSliderItem;

      public CircularRunoutPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
        : base(panel)
      {
        this.circularRunoutSliderItem = this.CreateSlider(hasIsActive, 0);
        this.SubItems.Add(this.circularRunoutSliderItem);
      }

      public ISliderOption<int> CircularRunoutSliderItem => this.circularRunoutSliderItem;

      protected override string HeaderText
      {
        get => Resources.GDTDecodingCircularRunoutHeader;
      }

      protected override Image HeaderImage
      {
        get => ImageResources.ToolOptionsHeader16;
      }
    }

    /// <summary>
    /// Slider with MMC and LMC labels that MakeLabelItemVisible shows or hides together.
    /// </summary>
    private sealed class EnvelopeRulePanelGroup : DynamicToolOptionsPanelGroup
    {
      private readonly SliderItem envelopeRuleSliderItem;
      private readonly LabelItem labelMMC;
      private readonly LabelItem labelLMC;
      private readonly ItemContainer container;

      public SliderItem EnvelopeRuleSliderItem => this.envelopeRuleSliderItem;

      public void MakeLabelItemVisible(bool makeVisible)
      {
        this.envelopeRuleSliderItem.Visible = makeVisible;
        this.labelLMC.Visible = makeVisible;
        this.labelMMC.Visible = makeVisible;
      }

      protected override string HeaderText => Resources.GDTDecodingEvelopeRuleHeader;

      protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;
    }
  }
}
