/*
 * Adds a HUD list for choosing one or both draft directions, built from the same named commands
 * that AnalysisDraftToolOptionsGroup subscribes to, so the HUD and the options panel act on the
 * same commands. The list's starting selection follows the tool's current direction setting.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    sealed class HudAnalysisDraftToolCommonOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        readonly UICommand HudAnalysisDraftToolDirectionOne;
        readonly UICommand HudAnalysisDraftToolDirectionBoth;
        AnalysisDraftTool tool;

        public HudAnalysisDraftToolCommonOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, AnalysisDraftTool tool)
            : base(extendedOptionsPanel)
        {
            this.tool = tool;
            HudAnalysisDraftToolDirectionOne = UICommandManager.Instance.GetUICommand("AnalysisDraftToolDirectionOne");
            HudAnalysisDraftToolDirectionBoth = UICommandManager.Instance.GetUICommand("AnalysisDraftToolDirectionBoth");
        }

        public void AddInputControls(IDynamicToolOptionsPanel extendedOption)
        {
            // The list goes into a new group created on the panel passed in, not into this
            // builder's own SubItems.
            IDynamicToolOptionsPanelGroup hudFirstGroup = extendedOption.CreateGroup(true);
            IOptionGroup commonCommandsOptionGroup = CreateItemContainer(OptionGroupOrientation.Vertical);

            Collection<UICommand> commands = new Collection<UICommand>
                {
                    HudAnalysisDraftToolDirectionOne,
                    HudAnalysisDraftToolDirectionBoth
                };

            var commonCommandsButton = hudFirstGroup.CreateCommandListInput(commonCommandsOptionGroup.SubItems, () => "", (IList<UICommand>)commands, tool, 0, 0);
            commonCommandsButton.UpdateItems(commands);
            // Both checks run in order, so when both hold the second wins and index 1, both
            // directions, is selected; with DraftDirectionBoth false and the Both command
            // unchecked, index 0 is selected.
            if (HudAnalysisDraftToolDirectionOne.Checked || (!tool.DraftToolOptions.DraftDirectionBoth))
            {
                commonCommandsButton.UpdateIndex(commands.IndexOf(HudAnalysisDraftToolDirectionOne));
            }
            if (HudAnalysisDraftToolDirectionBoth.Checked || tool.DraftToolOptions.DraftDirectionBoth)
            {
                commonCommandsButton.UpdateIndex(commands.IndexOf(HudAnalysisDraftToolDirectionBoth));
            }
            hudFirstGroup.SubItems.Add(commonCommandsOptionGroup);
        }
        protected override string HeaderText => "";
    }
}
