/*
 * Builds the heads-up display version of the normal-analysis options. It reuses the two commands
 * registered by AnalysisNormalToolOptionsGroup, looked up by the same name strings.
 * AddInputControls must be called after construction: it creates a command list and selects the
 * entry matching a checked command or the tool's current mode. It then adds an indented, initially
 * disabled container of front and back color dropdowns.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal sealed class HudAnalysisNormalToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
	{
		public IColorOption hudNormalFrontColor;
		public IColorOption hudNormalBackColor;
		public IOptionGroup HudColorOptionGroup;

		public readonly UICommand CommandNormalArrow;
		public readonly UICommand CommandNormalColor;

		public HudAnalysisNormalToolOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel)
			: base(extendedOptionsPanel)
		{
			// These literals must match the names the other group registers with nameof; renaming
			// those fields would break this lookup.
			CommandNormalArrow = UICommandManager.Instance.GetUICommand("AnalysisNormalToolArrow");
			CommandNormalColor = UICommandManager.Instance.GetUICommand("AnalysisNormalToolColor");
		}

		public void AddInputControls(IDynamicToolOptionsPanel extendedOption, AnalysisNormalTool tool)
		{
			var group1 = extendedOption.CreateGroup(true);
			var optionGroup = group1.CreateItemContainer(OptionGroupOrientation.Vertical);

			var buttonList = new List<UICommand> {CommandNormalArrow, CommandNormalColor};
			var snapInput = group1.CreateCommandListInput(
				optionGroup.SubItems, 
				() => "", 
				buttonList,
				tool);
			snapInput.UpdateItems(buttonList);

			// Arrow is chosen when its command is checked or the mode is Arrow, taking precedence
			// over a checked Color command; with neither match, no index is set.
			if (CommandNormalArrow.Checked || tool.NormalOptionGroup.ShowFaceNormalAs == AnalysisNormalShowFaceNormalAs.Arrow)
				snapInput.UpdateIndex(buttonList.IndexOf(CommandNormalArrow));
			else if (CommandNormalColor.Checked || tool.NormalOptionGroup.ShowFaceNormalAs == AnalysisNormalShowFaceNormalAs.Color)
				snapInput.UpdateIndex(buttonList.IndexOf(CommandNormalColor));

			int row = 0;
			HudColorOptionGroup = CreateItemContainer(OptionGroupOrientation.Vertical);
			HudColorOptionGroup.Enabled = false;

			hudNormalFrontColor = group1.CreateColorDropdown(
				HudColorOptionGroup.SubItems, () => Resources.AnalysisNormalToolFrontColorLabel, tool, row++);
			hudNormalFrontColor.Value = System.Drawing.Color.Empty;
			hudNormalFrontColor.OverlayHelpId = "AnalysisNormalToolFrontColor";

			hudNormalBackColor = group1.CreateColorDropdown(
				HudColorOptionGroup.SubItems, () => Resources.AnalysisNormalToolBackColorLabel, tool, row++);
			hudNormalBackColor.Value = System.Drawing.Color.Empty;
			hudNormalBackColor.OverlayHelpId = "AnalysisNormalToolBackColor";

			SubItems.Add(optionGroup);
			SubItems.Add(CreateIndentedContainer(HudColorOptionGroup));
		}

		protected override string HeaderText => "";
	}
}
