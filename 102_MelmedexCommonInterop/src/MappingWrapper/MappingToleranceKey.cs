/*
 * Selects a relative (0) or absolute (1) gap tolerance.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingToleranceKey
	{
		RelativeGap,
		AbsoluteGap
	}
}
