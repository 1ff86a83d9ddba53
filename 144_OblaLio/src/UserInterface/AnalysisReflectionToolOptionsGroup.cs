/*
 * Builds the reflection-stripe options: light and dark color dropdowns, a numeric density input,
 * and a slider that shifts the density relative to its value when a drag begins. Color edits push
 * both colors to GraphicsSceneContext.UpdateZebra, and each change redraws the window's scenes.
 * The values are exposed through IAnalysisReflectionOptions and through accessors the HUD group
 * uses to write back into this group.
 */
using System;
using OblaLio.Properties;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
	internal class AnalysisReflectionToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IAnalysisReflectionOptions
	{
		private readonly IInteractionWindow Window;

		private readonly IColorOption LightColor;

		private readonly IColorOption DarkColor;

		private readonly INumericInputOption Scale;
		
		private readonly ISliderOption<int> ScaleSlider;

		private readonly Color DefaultLightColor;
		private readonly Color DefaultDarkColor;
		private readonly double DefaultScaleValue;
		private readonly double MinimumScaleValue;
		private readonly double SliderBias;

		/// <summary>
		/// Density captured when a slider drag begins; each slider event offsets from this
		/// snapshot, not from the current value, so repeated ValueChanging events do not pile up.
		/// </summary>
		private double lastScaleValue;

		public AnalysisReflectionToolOptionsGroup(IDynamicToolOptionsPanel panel, AnalysisReflectionTool tool, IInteractionWindow window)
			: base(panel)
		{
			Window = window;
			// White and black stripes at a density of 20; the slider bias is the 10 of the example
			// in ScaleSlider_ValueChange, and the density never falls below 1.
			DefaultLightColor = Color.White;
			DefaultDarkColor = Color.Black;
			DefaultScaleValue = 20;
			MinimumScaleValue = 1;
			SliderBias = 10;

			IOptionGroup container = CreateItemContainer();
			int row = 0;
			LightColor = CreateColorDropdown(container.SubItems, () => Resources.AnalysisStripesToolLightColorLabel, tool, row++);
			DarkColor = CreateColorDropdown(container.SubItems, () => Resources.AnalysisStripesToolDarkColorLabel, tool, row++);
			Scale = CreateTextInput(container.SubItems, OptionValueType.Double, () => Resources.AnalysisStripesToolDensityLabel, tool, row++);
			Scale.MinimumValue = MinimumScaleValue;
			Scale.SetValue(DefaultScaleValue);
			ScaleSlider = CreateSlider(tool, row++);
			container.SubItems.Add(ScaleSlider);
			SubItems.Add(container);

			ScaleSlider.ValueBeforeChange += ScaleSlider_ValueBeforeChange;
			ScaleSlider.ValueChanging += ScaleSlider_ValueChange;
			ScaleSlider.ValueChanged += ScaleSlider_ValueChange;
		}

		
		public ISliderOption<int> ReflectionScaleSlider => ScaleSlider;

		public INumericInputOption ReflectionScaleInput => Scale;

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				ScaleSlider.ValueBeforeChange -= ScaleSlider_ValueBeforeChange;
				ScaleSlider.ValueChanging -= ScaleSlider_ValueChange;
				ScaleSlider.ValueChanged -= ScaleSlider_ValueChange;
			}
		}

		/// <summary>
		/// Squares the slider position over the bias and keeps its sign, giving fine steps near
		/// zero and coarse ones farther out. With lastScaleValue 20, a value of 30 gives (30/10)^2
		/// = 9 and density 29; -30 gives 20 - 9 = 11; 15 gives 2.25, rounded to 2, so 22; and -60
		/// gives 20 - 36 = -16, clamped to 1.
		/// </summary>
		private void ScaleSlider_ValueChange(object sender, EventArgs e)
		{
			double sln = ScaleSlider.Value < 0 ? -1 : 1;
			double n = Math.Pow(ScaleSlider.Value / SliderBias, 2) * sln;
			n = lastScaleValue + Math.Round(n);
			Scale.SetValue(Math.Max(MinimumScaleValue, n));
			Window.UpdateScenes();
		}

		private void ScaleSlider_ValueBeforeChange(object sender, EventArgs e)
		{
			lastScaleValue = Scale.Value;
		}

		/// <summary>
		/// Both colors are passed together even when only one changed, because UpdateZebra takes
		/// the pair.
		/// </summary>
		public override void OnValueChanged(IOption source)
		{
			base.OnValueChanged(source);
			if (source == LightColor || source == DarkColor)
			{
				GraphicsSceneContext.UpdateZebra(LightColor.Value, DarkColor.Value);
			}

			Window.UpdateScenes();
		}

		public IColorOption LightColorOption => LightColor;

		public IColorOption DarkColorOption => DarkColor;

		public Color DefaultLightColorValue => DefaultLightColor;

		public Color DefaultDarkColorValue => DefaultDarkColor;

		/// <summary>
		/// Read from the numeric input on each access, so it follows both typed and slider-driven
		/// changes.
		/// </summary>
		public float ReflectionDensity => (float)Scale.Value;

		protected override string HeaderText => Resources.AnalysisStripesToolGroupHeaderText;

		protected override string HeaderImageKey => "OptionsGear";
	}
}
