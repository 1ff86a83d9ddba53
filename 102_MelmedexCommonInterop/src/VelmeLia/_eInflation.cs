/*
 * Inflation settings indexed by position from 0 to 18. Option and value members sit next to each
 * other, as kMaximumLayersOption 6 and kMaximumLayers 7 do.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eInflation
	{
		kInflationSource = 0,
		kInflationDefinedBy,
		kNumLayers,
		kExpansionFactorOption,
		kExpansionFactor,
		kFirstLayerHeight,
		kMaximumLayersOption,
		kMaximumLayers,
		kMaximumThickness,
		kStairStepping,
		kMultiBodyOption,
		kInflationBehavior,
		kExpansionType,
		kTransitionRatio,
		kFirstAspectRatio,
		kBoundaryDefinedBy,
		kBoundaryNamedSelections,
		kLastAspectRatio,
		kProgramControlledInflation
	}; 
}
