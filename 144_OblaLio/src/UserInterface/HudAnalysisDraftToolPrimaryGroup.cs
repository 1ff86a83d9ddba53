/*
 * Builds the draft tool's primary HUD row, which holds a single angle input, and copies that
 * input's value into the tool's AnalysisDraftToolOptionsGroup when notified.
 */
using System;

namespace OblaLio.UserInterface
{
    #region UI Analysis Draft Tool

    internal sealed class HudAnalysisDraftToolPrimaryGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private INumericInputOption primaryAngleInput;

        private AnalysisDraftTool tool;

        public INumericInputOption HudAngle
        {
            get
            {
                return this.primaryAngleInput;
            }
        }

        public HudAnalysisDraftToolPrimaryGroup(IDynamicToolOptionsPanel primaryOptionsPanel, AnalysisDraftTool tool)
            :
            base(primaryOptionsPanel)
        {
            this.tool = tool;
        }

        public void AddInputControls(IDynamicToolOptionsPanel primaryPanel, AnalysisDraftToolHandler handler)
        {
            // The row and its input are made by this builder and added to its own SubItems.
            IOptionGroup optionGroup = base.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            // The input reports to the handler rather than to the tool, and it has index 0.
            this.primaryAngleInput = base.CreateTextInput(optionGroup.SubItems, OptionValueType.Angle, () => Properties.Resources.AnalysisDraftToolColorAngleLabel,
                                                          handler, 0, 0, true, true, null, null);
            // The bounds are ±π/2 radians, so the angle ranges from −90° to 90°.
            this.primaryAngleInput.MinimumValue = new double?(-1.5707963267948966);
            this.primaryAngleInput.MaximumValue = new double?(1.5707963267948966);
            base.SubItems.Add(optionGroup);
        }

        public void DraftPrimaryAngle_ValueChanged(object sender, EventArgs e)
        {
            // Copies only when the sender is a group of this type rather than the input, and the
            // tool's options are an AnalysisDraftToolOptionsGroup; the value is read from the HUD
            // angle input.
            if(sender is HudAnalysisDraftToolPrimaryGroup && this.tool.DraftToolOptions is AnalysisDraftToolOptionsGroup)
            {
                ((AnalysisDraftToolOptionsGroup)this.tool.DraftToolOptions).DraftAngleInput.Value = this.primaryAngleInput.Value;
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

    #endregion  // UI Analysis Draft Tool
}
