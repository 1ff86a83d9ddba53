/*
 * Builds the HUD minimum and maximum colour pickers for face curvature and writes HUD colour
 * changes straight into tool.FaceOptions. AddInputControls must run before the colour properties
 * can return anything but null. As it sets each colour, it also marks that colour as default on
 * the tool's face options.
 */
using System;
using System.Drawing;

namespace OblaLio.UserInterface
{

    internal sealed class HudAnalysisFaceCurvatureToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region public properties

        public IColorOption HudMinColor => hudMinColor;

        public IColorOption HudMaxColor => hudMaxColor;

        #endregion

        public HudAnalysisFaceCurvatureToolOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel,
            AnalysisCurvatureTool tool)
            : base(extendedOptionsPanel)
        {
            this.tool = tool;
        }

        #region Overrides

        protected override string HeaderText => string.Empty;

        /// <summary>
        /// Adds a new group to the given panel instead of to this builder's own items, and uses the
        /// tool passed to the constructor when creating both dropdowns.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOption)
        {
            var curvatureGroup = extendedOption.CreateGroup(true);
            var hudPaneContainer = curvatureGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            var i = 0;
            // The minimum colour defaults to mid-grey and the maximum to pure red; each is flagged
            // as default right after it is set.
            var minColor = Color.FromArgb(191, 191, 191);

      this.hudMinColor = curvatureGroup.CreateColorDropdown(hudPaneContainer.SubItems, () => Properties.Resources.AnalysisCurvatureToolMinColorLabel, tool, i++);
      this.hudMinColor.Value = minColor;
      this.hudMinColor.OverlayHelpId = "AnalysisCurvatureToolMinColor";

      tool.FaceOptions.IsDefaultFaceCurvMinColor = true;

      var maxColor = Color.FromArgb(255, 0, 0);
      this.hudMaxColor = curvatureGroup.CreateColorDropdown(hudPaneContainer.SubItems, () => Properties.Resources.AnalysisCurvatureToolMaxColorLabel, tool, i++);
      this.hudMaxColor.Value = maxColor;
      this.hudMaxColor.OverlayHelpId = "AnalysisCurvatureToolMaxColor";

      tool.FaceOptions.IsDefaultFaceCurvMaxColor = true;

      curvatureGroup.SubItems.Add(hudPaneContainer);
    }

        #endregion

        #region Event handlers

        /// <summary>
        /// Each HUD picker is matched by reference and updates only its own face option. The two
        /// checks are independent, so a sender matching neither picker leaves both colours
        /// unchanged.
        /// </summary>
        public void HudFaceColor_ValueChanged(object sender, EventArgs e)
        {
            if (sender is IColorOption option && option == this.HudMaxColor)
            {
                tool.FaceOptions.FaceCurvMaxColor = this.HudMaxColor.Value;
            }

            if (sender is IColorOption colorOption && colorOption == this.HudMinColor)
            {
                tool.FaceOptions.FaceCurvMinColor = this.HudMinColor.Value;
            }
        }

        #endregion

        private IColorOption hudMinColor;
        private IColorOption hudMaxColor;
        private AnalysisCurvatureTool tool;
  }
}
