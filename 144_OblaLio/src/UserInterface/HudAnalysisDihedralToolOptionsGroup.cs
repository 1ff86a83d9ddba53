/*
 * Two option groups for the dihedral analysis. The HUD group shows colour, scale and density
 * controls and copies their edits into the tool's options. The options group owns the values the
 * tool reads through IAnalysisDihedralOptions. Edits reach the options group either through its
 * own sliders' ValueChanging events or through the HUD handlers, which set its controls and call
 * OnValueChanged. Every change refreshes the display, density changes also invalidate the tool's
 * draw info, and a colour change marks the colour as no longer the default. The interface getters
 * turn the raw 0–100 slider positions into a density value and a scale factor.
 */
using System;
using System.Drawing;

namespace OblaLio.UserInterface
{
    #region UI Analysis Dihedral Tool

    internal sealed class HudAnalysisDihedralToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Created in AddInputControls, like the two sliders below; null until that runs.
        /// </summary>
        private IColorOption hudCurveColor;

        private ISliderOption<int> hudCurveScale;

        private ISliderOption<int> hudCurveDensity;

        private AnalysisDihedralTool tool;

        public ISliderOption<int> HudCurveScale
        {
            get
            {
                return this.hudCurveScale;
            }
        }

        public ISliderOption<int> HudCurveDensity
        {
            get
            {
                return this.hudCurveDensity;
            }
        }

        public IColorOption HudCurveColor
        {
            get
            {
                return this.hudCurveColor;
            }
        }

        public HudAnalysisDihedralToolOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, AnalysisDihedralTool tool)
            :
            base(extendedOptionsPanel)
        {
            this.tool = tool;
        }

        public void AddInputControls(IDynamicToolOptionsPanel extendedOption)
        {
            IDynamicToolOptionsPanelGroup dynamicToolOptionsPanelGroup = extendedOption.CreateGroup(true);
            IOptionGroup setOptionsContainer = dynamicToolOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            int controlIndex = 0;
            // Colour at 0, scale at 1 and density at 2, with an empty colour, scale 50 and density
            // 70: the same order and starting values the options group's constructor uses.
            this.hudCurveColor = dynamicToolOptionsPanelGroup.CreateColorDropdown(setOptionsContainer.SubItems, () => Properties.Resources.AnalysisDihedralToolColorLabel, this.tool, controlIndex++, null);
            this.hudCurveColor.Value = Color.Empty;
            this.hudCurveColor.OverlayHelpId = "AnalysisDihedralToolColor";
            setOptionsContainer.SubItems.Add(dynamicToolOptionsPanelGroup.CreateLabel(() => Properties.Resources.AnalysisDihedralToolScaleLabel));
            this.hudCurveScale = dynamicToolOptionsPanelGroup.CreateSlider(this.tool, controlIndex++);
            this.hudCurveScale.Minimum = 0;
            this.hudCurveScale.Maximum = 100;
            this.hudCurveScale.Value = 50;
            this.hudCurveScale.OverlayHelpId = "AnalysisDihedralToolScale";
            setOptionsContainer.SubItems.Add(this.hudCurveScale);
            setOptionsContainer.SubItems.Add(dynamicToolOptionsPanelGroup.CreateLabel(() => Properties.Resources.AnalysisDihedralToolDensityLabel));
            this.hudCurveDensity = dynamicToolOptionsPanelGroup.CreateSlider(this.tool, controlIndex++);
            this.hudCurveDensity.Minimum = 0;
            this.hudCurveDensity.Maximum = 100;
            this.hudCurveDensity.Value = 70;
            this.hudCurveDensity.OverlayHelpId = "AnalysisDihedralToolDensity";
            setOptionsContainer.SubItems.Add(this.hudCurveDensity);
            dynamicToolOptionsPanelGroup.SubItems.Add(setOptionsContainer);
        }

        /// <summary>
        /// Pushes a moved HUD slider's position into the matching options-group slider and notifies
        /// the group. A sender that is neither HUD slider, or a tool whose OptionsGroup is of
        /// another type, changes nothing. Both tests run, but a sender can match only one of them.
        /// </summary>
        public void HudSlider_ValueChanging(object sender, EventArgs e)
        {
            ISliderOption<int> sliderOption = sender as ISliderOption<int>;
            AnalysisDihedralToolOptionsGroup analysisDihedralToolOptionsGroup = this.tool.OptionsGroup as AnalysisDihedralToolOptionsGroup;

            if (sliderOption == this.HudCurveScale && analysisDihedralToolOptionsGroup != null)
            {
                analysisDihedralToolOptionsGroup.CurveScaleSlider.Value = this.HudCurveScale.Value;
                analysisDihedralToolOptionsGroup.OnValueChanged(analysisDihedralToolOptionsGroup.CurveScaleSlider);
            }

            if (sliderOption == this.HudCurveDensity && analysisDihedralToolOptionsGroup != null)
            {
                analysisDihedralToolOptionsGroup.CurveDensitySlider.Value = this.HudCurveDensity.Value;
                analysisDihedralToolOptionsGroup.OnValueChanged(analysisDihedralToolOptionsGroup.CurveDensitySlider);
            }
        }

        public void HudCurveColor_ValueChanged(object sender, EventArgs e)
        {
            IColorOption colorOption = sender as IColorOption;
            AnalysisDihedralToolOptionsGroup analysisDihedralToolOptionsGroup = this.tool.OptionsGroup as AnalysisDihedralToolOptionsGroup;
            
            if(colorOption != null && analysisDihedralToolOptionsGroup != null)
            {
                // The value is read from HudCurveColor and not from the sender; the sender is only
                // checked for type. OnValueChanged clears IsDefaultEdgeDihedralColor and redraws.
                analysisDihedralToolOptionsGroup.CurveColorOption.Value = this.HudCurveColor.Value;
                analysisDihedralToolOptionsGroup.OnValueChanged(analysisDihedralToolOptionsGroup.CurveColorOption);
            }
        }

        protected override string HeaderText
        {
            get
            {
                return string.Empty;
            }
        }
    }

    internal class AnalysisDihedralToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IAnalysisDihedralOptions
    {
        #region Fields

        /// <summary>
        /// The window is refreshed after every change, and the tool has its draw info invalidated
        /// on density changes.
        /// </summary>
        private readonly IInteractionWindow Window;
        private readonly IColorOption CurveColor;
        private readonly ISliderOption<int> CurveScale;
        private readonly ISliderOption<int> CurveDensity;
        private readonly AnalysisDihedralTool Tool;

        #endregion  // Fields

        /// <summary>
        /// The colour, scale and density inputs the HUD group lays out (scale 50, density 70, no
        /// colour chosen: the default colour), in this group's panel.
        /// </summary>
        public AnalysisDihedralToolOptionsGroup(IDynamicToolOptionsPanel panel, AnalysisDihedralTool tool, IInteractionWindow window)
            : base(panel)
        {
            // The colour is set before the flag, so IsDefaultEdgeDihedralColor starts as true.
            Tool = tool;
            Window = window;
            int index = 0;
            CurveColor = CreateColorDropdown(SubItems, () => Properties.Resources.AnalysisDihedralToolColorLabel, tool, index++);
            CurveColor.Value = Color.Empty;
            IsDefaultEdgeDihedralColor = true;
            SubItems.Add(CreateLabel(() => Properties.Resources.AnalysisDihedralToolScaleLabel));
            CurveScale = CreateSlider(tool, index++);
            CurveScale.Minimum = 0;
            CurveScale.Maximum = 100;
            CurveScale.Value = 50;
            SubItems.Add(CurveScale);
            SubItems.Add(CreateLabel(() => Properties.Resources.AnalysisDihedralToolDensityLabel));
            CurveDensity = CreateSlider(tool, index++);
            CurveDensity.Minimum = 0;
            CurveDensity.Maximum = 100;
            CurveDensity.Value = 70;
            SubItems.Add(CurveDensity);
            // Subscribed here and removed in Dispose, so moving either slider refreshes the
            // display without going through OnValueChanged.
            CurveScale.ValueChanging += Slider_ValueChanging;
            CurveDensity.ValueChanging += Slider_ValueChanging;
        }

        #region Properties

        #region IAnalysisDihedralOptions

        public ISliderOption<int> CurveScaleSlider
        {
            get { return CurveScale; }
        }

        public ISliderOption<int> CurveDensitySlider
        {
            get { return CurveDensity; }
        }

        public IColorOption CurveColorOption
        {
            get { return CurveColor; }
        }

        #endregion  // IAnalysisDihedralOptions

        #endregion  // Properties

        /// <summary>
        /// The base handling runs first. A colour edit clears the default-colour flag, a density
        /// edit invalidates the tool's draw info, and a scale edit needs neither. Every source,
        /// including unrelated ones, ends with a display refresh.
        /// </summary>
        public override void OnValueChanged(IOption source)
        {
            base.OnValueChanged(source);
            if (source == CurveColor)
            {
                IsDefaultEdgeDihedralColor = false;
            }
            else if (source == CurveDensity)
            {
                Tool.InvalidateDrawInfo();
            }
            Window.UpdateScenes(UpdateSceneType.RefreshDisplay, false, false);
        }

        /// <summary>
        /// The handlers are removed only when disposing is true, and only after the base class has
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                CurveScale.ValueChanging -= Slider_ValueChanging;
                CurveDensity.ValueChanging -= Slider_ValueChanging;
            }
        }

        /// <summary>
        /// Raised while a slider is moving; both sliders refresh the display, and only density also
        /// invalidates the draw info.
        /// </summary>
        private void Slider_ValueChanging(object sender, EventArgs e)
        {
            Window.UpdateScenes(UpdateSceneType.RefreshDisplay, false, false);
            if (sender == CurveDensity)
            {
                Tool.InvalidateDrawInfo();
            }
        }

        #region IAnalysisDihedralOptions

        /// <summary>
        /// Returned straight from the colour control, so it is Color.Empty until a colour is set.
        /// </summary>
        public Color EdgeDihedralColor
        {
            get
            {
                return CurveColor.Value;
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps slider positions 0–100 to values from 51 down to 1 using integer division, so a
        /// higher density gives a smaller number. Examples: 70 gives 1 + 30/2 = 16, 71 gives 1 +
        /// 29/2 = 15, and 100 gives 1.
        /// </summary>
        public int EdgeDihedralDensity
        {
            get
            {
                int val = CurveDensity.Value;
                return 1 + (100 - val) / 2;
            }
            set
            {
            }
        }

        /// <summary>
        /// Maps slider positions 0–100 exponentially around 1.0, doubling every 20 positions.
        /// Examples: 50 gives 2^0 = 1, 70 gives 2 and 30 gives 0.5; the ends give about 0.18 and
        /// 5.66.
        /// </summary>
        public double EdgeDihedralScale
        {
            get
            {
                int val = CurveScale.Value;
                return Math.Pow(2, (val - 50) / 20.0);
            }
            set
            {
            }
        }

        /// <summary>
        /// True from construction until the first colour edit is reported to OnValueChanged;
        /// nothing in this class sets it back to true.
        /// </summary>
        public Boolean IsDefaultEdgeDihedralColor
        {
            get;
            private set;
        }

        #endregion  // IAnalysisDihedralOptions
        
        #region IDynamicToolOptionsPanelGroup

        /// <summary>
        /// Unlike the HUD group, this group supplies header text and a gear image key.
        /// </summary>
        protected override string HeaderText
        {
            get { return Properties.Resources.AnalysisDihedralToolGroupHeader; }
        }

        protected override string HeaderImageKey
        {
            get { return "OptionsGear"; }
        }

        #endregion  // IDynamicToolOptionsPanelGroup
    }

    #endregion  // UI Analysis Dihedral Tool
}
