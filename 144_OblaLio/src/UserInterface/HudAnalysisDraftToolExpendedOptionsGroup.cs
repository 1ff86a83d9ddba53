/*
 * Adds the HUD's extended draft inputs, positive and negative colour, a fade percentage limited to
 * 0 through 1 and a radio button for the draft lines command, into one vertical container of this
 * group. It seeds the HUD colours from the options group's defaults, and
 * DraftExpendGroup_ValueChanged copies the HUD values back into that group's inputs. Both steps
 * act only when the tool's DraftToolOptions is an AnalysisDraftToolOptionsGroup.
 */
using System;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    sealed class HudAnalysisDraftToolExpendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public readonly UICommand HudAnalysisDraftToolDirectionLines;
        private INumericInputOption hudFadePercent;
        private IColorOption hudPositiveColor;
        private IColorOption hudNegativeColor;
        AnalysisDraftTool tool;
        public HudAnalysisDraftToolExpendedOptionsGroup(IDynamicToolOptionsPanel expendedOptionsPanel, AnalysisDraftTool tool)
            : base(expendedOptionsPanel)
        {
            this.tool = tool;
            HudAnalysisDraftToolDirectionLines = UICommandManager.Instance.GetUICommand("AnalysisDraftToolDirectionLines");
        }

        /// <summary>
        /// Uses the tool passed in for the inputs and options, while DraftExpendGroup_ValueChanged
        /// reads the tool given to the constructor.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel expendedOption, AnalysisDraftTool tool)
        {
            IOptionGroup hudLastGroup = CreateItemContainer(OptionGroupOrientation.Vertical);

            AnalysisDraftToolOptionsGroup toolOptions = tool.DraftToolOptions as AnalysisDraftToolOptionsGroup;
            int index = 0;
            // index gives positive colour 0, negative colour 1 and fade 2.
            hudPositiveColor = CreateColorDropdown(hudLastGroup.SubItems, () => Resources.AnalysisDraftToolPositiveColorLabel, tool, index++);
            hudPositiveColor.OverlayHelpId = "AnalysisDraftToolOptionsPositiveColor";
            hudNegativeColor = CreateColorDropdown(hudLastGroup.SubItems, () => Resources.AnalysisDraftToolNegativeColorLabel, tool, index++);
            hudNegativeColor.OverlayHelpId = "AnalysisDraftToolOptionsNegativeColor";
            hudFadePercent = CreateTextInput(hudLastGroup.SubItems, OptionValueType.PercentWithoutLimits, () => Resources.AnalysisDraftToolColorFadeLabel, tool, index++, 0, true, true);
            hudFadePercent.MinimumValue = 0;
            hudFadePercent.MaximumValue = 1;
            hudFadePercent.OverlayHelpId = "AnalysisDraftToolOptionsFadePercent";

            if(toolOptions != null)
            {
                // Seeding the HUD colours also sets the options group's default flags back to
                // true, so its colours count as defaults again even if the user had changed them.
                hudPositiveColor.Value = toolOptions.DefaultDraftPositiveColor;
                toolOptions.IsDefaultDraftPositiveColor = true;
                hudNegativeColor.Value = toolOptions.DefaultDraftNegativeColor;
                toolOptions.IsDefaultDraftNegativeColor = true;
            }

            ICheckBoxOption extendedOptionsItem = CreateRadioButton(HudAnalysisDraftToolDirectionLines.CommandName);
            hudLastGroup.SubItems.Add(extendedOptionsItem);

            SubItems.Add(hudLastGroup);
        }

        /// <summary>
        /// Copies fade, negative and positive values from the HUD into the options group's inputs,
        /// and does nothing if DraftToolOptions is another type. It must run after
        /// AddInputControls, since the HUD inputs are null until then.
        /// </summary>
        public void DraftExpendGroup_ValueChanged(object sender, EventArgs e)
        {
            AnalysisDraftToolOptionsGroup toolOptions = tool.DraftToolOptions as AnalysisDraftToolOptionsGroup;
            if (toolOptions != null)
            {
                toolOptions.DraftPercentInput.Value = hudFadePercent.Value;
                toolOptions.DraftNegativeColorInput.Value = hudNegativeColor.Value;
                toolOptions.DraftPositiveColorInput.Value = hudPositiveColor.Value;
            }
        }

        protected override string HeaderText => "";
    }
}
