/*
 * Weighting schemes; WeightUndefined is 0 and VolumeFraction, the last, is 8.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum WeightingType
	{
		WeightUndefined,
		RadialBasisFunctions,
		ClosestPoint,
		ShapeFunctions,
		Triangulation,
		WeightedAverage,
		KrigingFunction,
		UVMapping,
		VolumeFraction
	}
}
