/*
 * Validation output is an absolute (0) or relative (1) difference.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingValidationOutputType
	{
		AbsoluteDifference,
		RelativeDifference
	}
}
