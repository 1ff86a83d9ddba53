/*
 * Integer-backed enums naming the option values for legend color schemes, fixed colors, indicator
 * bands, mode, orientation, rule type and style defaults.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	public enum LegendColorMode : int
	{
		eLegendColorsRainbow = 0,
		eLegendColorsReverseRainbow = 1,
		eLegendColorsGrayscale = 2,
		/// <summary>
		/// Reverse grayscale is 4, not 3, so the four color modes do not form a contiguous range.
		/// </summary>
		eLegendColorsReverseGrayscale = 4,
	}

	public enum LegendColors : int
	{
		eLegendColorRed = 255,
		eLegendColorBlue = 16711680,
		eLegendColorTan = 10405883,
		eLegendColorMagenta = 16711935,
		eLegendColorBlack = 0,
		eLegendColorWhite = 16777215,
	}

	public enum LegendIndBands : int
	{
		eLegendIndBandsNone = 0,
		eLegendIndBandsTop = 1,
		eLegendIndBandsBottom = 2,
		/// <summary>
		/// Both is 3, the bitwise OR of Top (1) and Bottom (2).
		/// </summary>
		eLegendIndBandsBoth = 3,
	}

	public enum LegendMode : int
	{
		eLegendModeContour = 1,
		eLegendModeKey = 2,
	}

	public enum LegendOrientation : int
	{
		eLegendOrientationVerticalLeft = 1,
		eLegendOrientationHorizontalLeft = 2,
		eLegendOrientationVerticalRight = 4,
		eLegendOrientationHorizontalRight = 8,
	}

	public enum LegendRuleType : int
	{
		eLegendRuleTypeName = 1,
		eLegendRuleTypeType = 2,
	}

	public enum LegendStyleDefaultOptions : int
	{
		kLegendStyleDefaultOption_HighFidelity = 1,
	}
}
