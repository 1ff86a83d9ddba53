/*
 * Builds the HUD copy of the edge curvature controls and mirrors HUD edits into the panel group.
 * AddInputControls must run before the properties can return anything but null, and it adds a new
 * group to the given panel instead of to this builder's own items. The handlers copy a HUD value
 * into the matching control of tool.EdgeOptions and then call its OnValueChanged, which redraws
 * the scene. They do nothing when EdgeOptions is not that panel group.
 */
using System;
using System.Drawing;

namespace OblaLio.UserInterface
{

    internal sealed class HudAnalysisEdgeCurvatureToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Public properties

        public ISliderOption<int> HudCurveScale => hudCurveScale;

        public ISliderOption<int> HudCurveDensity => hudCurveDensity;

        public IColorOption HudCurveColor => hudCurveColor;

        #endregion

        public HudAnalysisEdgeCurvatureToolOptionsGroup(
            IDynamicToolOptionsPanel extendedOptionsPanel, AnalysisCurvatureTool tool)
            : base(extendedOptionsPanel)
        {
            this.tool = tool;
        }

    public void AddInputControls(IDynamicToolOptionsPanel extendedOption, AnalysisCurvatureTool tool)
    {
      var edgeCurvatureGroup = extendedOption.CreateGroup(true);
      var hudPaneContainer = edgeCurvatureGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
      // Row counter, so colour, scale and density take rows 0, 1 and 2.
      var i = 0;
      this.hudCurveColor = edgeCurvatureGroup.CreateColorDropdown(hudPaneContainer.SubItems, () => Properties.Resources.AnalysisCurvatureToolEdgeColorLabel, tool, i++);
      this.hudCurveColor.Value = Color.Empty;
      this.hudCurveColor.OverlayHelpId = "AnalysisCurvatureToolColor";
      hudPaneContainer.SubItems.Add(edgeCurvatureGroup.CreateLabel(() => Properties.Resources.AnalysisCurvatureToolScaleLabel));

      this.hudCurveScale = edgeCurvatureGroup.CreateSlider(tool, i++);
      this.hudCurveScale.Minimum = 0;
      this.hudCurveScale.Maximum = 100;
      // Uses the same range and starting values as the panel group, so both copies begin in step
      // at scale factor 1 and density 16.
      this.hudCurveScale.Value = 50;
      this.hudCurveScale.OverlayHelpId = "AnalysisCurvatureToolScale";

      hudPaneContainer.SubItems.Add(this.hudCurveScale);
      hudPaneContainer.SubItems.Add(edgeCurvatureGroup.CreateLabel(() => Properties.Resources.AnalysisCurvatureToolDensityLabel));
      this.hudCurveDensity = edgeCurvatureGroup.CreateSlider(tool, i++);
      this.hudCurveDensity.Minimum = 0;
      this.hudCurveDensity.Maximum = 100;
      this.hudCurveDensity.Value = 70;
      this.hudCurveDensity.OverlayHelpId = "AnalysisCurvatureToolDensity";
      hudPaneContainer.SubItems.Add(this.hudCurveDensity);

      // Marks the edge colour as default on the tool's options, not on this HUD group.
      tool.EdgeOptions.IsDefaultEdgeCurvatureColor = true;

      edgeCurvatureGroup.SubItems.Add(hudPaneContainer);
      edgeCurvatureGroup.SubItems.Add(this.CreateVerticalSpacer(10));
    }

        #region Event handlers

        public void HudSlider_ValueChanging(object sender, EventArgs e)
        {
            // The sender is matched by reference against the HUD sliders; a sender from any other
            // slider changes nothing.
            if (sender is ISliderOption<int> sliderOption)
            {
                var edgeOption = tool.EdgeOptions as AnalysisEdgeCurvatureToolOptionsGroup;
                if (sliderOption == this.HudCurveScale && edgeOption != null)
                {
                    // The panel slider is set first, so the redraw triggered by OnValueChanged
                    // reads the new value through EdgeCurvatureScale.
                    edgeOption.CurveScaleSlider.Value = this.HudCurveScale.Value;
                    edgeOption.OnValueChanged(edgeOption.CurveScaleSlider);
                }
                if (sliderOption == this.HudCurveDensity && edgeOption != null)
                {
                    edgeOption.CurveDensitySlider.Value = this.HudCurveDensity.Value;
                    edgeOption.OnValueChanged(edgeOption.CurveDensitySlider);
                }
            }
        }

        public void HudCurveColor_ValueChanged(object sender, EventArgs e)
        {
            // The HUD colour is forwarded only when EdgeOptions is the panel group.
            if (sender is IColorOption && tool.EdgeOptions is AnalysisEdgeCurvatureToolOptionsGroup edgeOption)
            {
                // Setting the panel colour value alone does not redraw; OnValueChanged updates
                // IsDefaultEdgeCurvatureColor and the scene.
                edgeOption.CurveColorOption.Value = this.HudCurveColor.Value;
                edgeOption.OnValueChanged(edgeOption.CurveColorOption);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The HUD group shows no header.
        /// </summary>
        protected override string HeaderText => string.Empty;

        #endregion

        private IColorOption hudCurveColor;
        private ISliderOption<int> hudCurveScale;
        private ISliderOption<int> hudCurveDensity;
        private AnalysisCurvatureTool tool;
  }
}
