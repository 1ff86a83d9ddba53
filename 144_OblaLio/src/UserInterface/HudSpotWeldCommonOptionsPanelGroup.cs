/*
 * Builds the shared part of the spot weld tool's options panel. It holds a command combo that
 * switches between setting the number of points and setting the increment, followed by a column of
 * length inputs for start, edge and end offset and search range. The constructor looks up the two
 * spacing commands by name. AddInputControls must be called afterwards with the workflow manager.
 * That manager's values fill the inputs, and its UseNumberOfPoints flag, together with the
 * commands' checked state, picks the combo entry.
 */
#region Using directives

using System;
using System.Collections.ObjectModel;

using OblaLio;
using OblaLio.UICommands;

#endregion

namespace OblaLio.UserInterface
{
	internal sealed class HudSpotWeldCommonOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
	{
		/// <summary>
		/// Fetched once in the constructor and used both as the combo's items and to find the index
		/// to select.
		/// </summary>
		private readonly UICommand HudCaeSpotWeldNumberOfPointsOption;
		private readonly UICommand HudCaeSpotWeldIncrementOption;
		public IButtonOption NumberOfPoints;
		public IButtonOption Increment;
		public INumericInputOption StartOffset;
		public INumericInputOption EndOffset;
		public INumericInputOption EdgeOffset;
		public INumericInputOption SearchRange;

		/// <summary>
		/// The combo offers the tool's two spacing commands (CaeSpotWeldNumberOfPointsOption,
		/// CaeSpotWeldIncrementOption), the ones the tool's own radio buttons use.
		/// </summary>
		public HudSpotWeldCommonOptionsPanelGroup(IDynamicToolOptionsPanel panel)
			: base(panel)
		{
			HudCaeSpotWeldNumberOfPointsOption = UICommandManager.Instance.GetUICommand("CaeSpotWeldNumberOfPointsOption");
			HudCaeSpotWeldIncrementOption = UICommandManager.Instance.GetUICommand("CaeSpotWeldIncrementOption");
		}
		public void AddInputControls(CaeSpotWeldTool.SpotWeldWorkflowManager handler)
		{
			IDynamicToolOptionsPanelGroup group = Panel.CreateGroup(true);
			IOptionGroup column = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);

			// The order here sets the combo indices (0 number of points, 1 increment), and the
			// IndexOf lookups below rely on it.
			Collection<UICommand> UICommandOptions = new Collection<UICommand>()
			{
				this.HudCaeSpotWeldNumberOfPointsOption,
				this.HudCaeSpotWeldIncrementOption
			};

			// The caption delegate returns an empty string, so the combo shows no label of its
			// own.
			var combo = group.CreateCommandListInput(column.SubItems, () => { return ""; }, UICommandOptions, handler.Tool);
			combo.UpdateItems(UICommandOptions);

			// Number of points wins when either its command is checked or the handler flag is set.
			// Increment is chosen only when its command is checked and the flag is false. If
			// neither holds, no index is set here.
			if (HudCaeSpotWeldNumberOfPointsOption.Checked || handler.UseNumberOfPoints)
			{
				combo.UpdateIndex(UICommandOptions.IndexOf(HudCaeSpotWeldNumberOfPointsOption));
			}
			else if (HudCaeSpotWeldIncrementOption.Checked)
			{
				combo.UpdateIndex(UICommandOptions.IndexOf(HudCaeSpotWeldIncrementOption));
			}

			group.SubItems.Add(column);

			IOptionGroup subGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
			// The inputs are added in display order start, edge, end, search range. The trailing
			// number passed to each (0, 2, 1, 4) is not that order.
			StartOffset = group.CreateTextInput(subGroup.SubItems, OptionValueType.Length, () => { return SpotWeldPropertiesProxy.StartOffsetResourceString; }, handler, 0);
			// The three offsets get a lower bound of zero; search range gets no minimum here.
			StartOffset.MinimumValue = 0.0;
			EdgeOffset = group.CreateTextInput(subGroup.SubItems, OptionValueType.Length, () => { return SpotWeldPropertiesProxy.EdgeOffsetResourceString; }, handler, 2);
			EdgeOffset.MinimumValue = 0.0;
			EndOffset = group.CreateTextInput(subGroup.SubItems, OptionValueType.Length, () => { return SpotWeldPropertiesProxy.EndOffsetResourceString; }, handler, 1);
			EndOffset.MinimumValue = 0.0;

			SearchRange = group.CreateTextInput(subGroup.SubItems, OptionValueType.Length,  () => {return SpotWeldPropertiesProxy.SearchRangeResourceString;}, handler, 4);
			group.SubItems.Add(subGroup);

			// Values are pushed only after all inputs exist and the sub-group is in the group.
			StartOffset.SetValue(handler.StartOffset);
			EndOffset.SetValue(handler.EndOffset);
			EdgeOffset.SetValue(handler.EdgeOffset);
			SearchRange.SetValue(handler.SearchRange);
		}
		protected override string HeaderText { get { return string.Empty; } }
	}
}
