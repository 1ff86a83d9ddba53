/*
 * Validation kinds; MappingValidationUndefined is 0 and UndefinedPoints, the last, is 4.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingValidationType
	{
		MappingValidationUndefined,
		ReverseMappingValidation,
		CompareToDistanceBasedAverage,
		SourceValueOverlayValidation,
		UndefinedPoints
	}
}
