/*
 * Pressure at zero penetration is program controlled 0, a value 1, or a factor 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPressureAtZeroPenetrationType : int
	{	// Members:
		kPRESSURE_AT_ZERO_PENETRATION_PROGRAM_CONTROLLED = 0,
		kPRESSURE_AT_ZERO_PENETRATION_VALUE = 1,
		kPRESSURE_AT_ZERO_PENETRATION_FACTOR = 2
	}
}
