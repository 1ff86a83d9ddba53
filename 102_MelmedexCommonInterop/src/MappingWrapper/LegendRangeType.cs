/*
 * Legend range is program-controlled (0, the default) or manual (1).
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum LegendRangeType
	{
		LegendRangeProgramControlled,
		LegendRangeManual
	}
}
