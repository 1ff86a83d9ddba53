/*
 * Builds the HUD version of the reflection options and copies HUD edits into the tool's main
 * reflection options group. AddInputControls creates light and dark color dropdowns and a density
 * input. The two public handlers, once attached by a caller, push color and density values to the
 * AnalysisReflectionToolOptionsGroup held by the tool. They do nothing if the tool holds a
 * different type.
 */
using System;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
	internal sealed class HudAnalysisReflectionToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
	{
		public IColorOption hudReflectionLightColor;
		public IColorOption hudReflectionDarkColor;

		public INumericInputOption hudDensityScale;

		private AnalysisReflectionTool tool;

		private readonly double MinimumScaleValue;

		public HudAnalysisReflectionToolOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, 
		                                             AnalysisReflectionTool tool) 
			: base(extendedOptionsPanel)
		{
			this.tool = tool;
		}

		public void AddInputControls(IDynamicToolOptionsPanel extendedOption)
		{
			var group1 = extendedOption.CreateGroup(true);
			var optionGroup = group1.CreateItemContainer(OptionGroupOrientation.Vertical);

			int row = 0;

			var options = tool.ReflectionOptionGroup as IAnalysisReflectionOptions;
			hudReflectionLightColor = group1.CreateColorDropdown(
				optionGroup.SubItems,
				() => Resources.AnalysisNormalToolFrontColorLabel,
				tool,
				row++);
			hudReflectionLightColor.OverlayHelpId = "AnalysisReflectionToolFrontColor";

			hudReflectionDarkColor = group1.CreateColorDropdown(
				optionGroup.SubItems,
				() => Resources.AnalysisNormalToolBackColorLabel,
				tool,
				row++);
			hudReflectionDarkColor.OverlayHelpId = "AnalysisReflectionToolBackColor";

			hudDensityScale = group1.CreateTextInput(
				optionGroup.SubItems,
				OptionValueType.Double,
				() => Resources.AnalysisStripesToolDensityLabel,
				tool,
				row++);
			hudDensityScale.MinimumValue = MinimumScaleValue;
			hudDensityScale.OverlayHelpId = "AnalysisReflectionToolDensity";

			group1.SubItems.Add(optionGroup);
		}

		/// <summary>
		/// Each color is copied through the main group's option Value setter; unlike the density
		/// handler, no OnValueChanged call is made here.
		/// </summary>
		public void HudColor_ValueChange(object sender, EventArgs e)
		{
			if (sender is IColorOption option)
			{
				if (tool.ReflectionOptionGroup is AnalysisReflectionToolOptionsGroup options)
				{
					if (option == hudReflectionDarkColor)
						options.DarkColorOption.Value = hudReflectionDarkColor.Value;
					if (option == hudReflectionLightColor)
						options.LightColorOption.Value = hudReflectionLightColor.Value;
				}
			}
		}

		/// <summary>
		/// OnValueChanged is called explicitly after SetValue so the main group runs its change
		/// handling, which redraws the window's scenes.
		/// </summary>
		public void HudReflectionScale_InputChanged(object sender, EventArgs e)
		{
			if (tool.ReflectionOptionGroup is AnalysisReflectionToolOptionsGroup options)
			{
				options.ReflectionScaleInput.SetValue(hudDensityScale.Value);
				options.OnValueChanged(options.ReflectionScaleInput);
			}
		}

		protected override string HeaderText => "";
	}
}
