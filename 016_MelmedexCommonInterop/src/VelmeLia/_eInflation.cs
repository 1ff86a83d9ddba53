/*
 * Declares twenty inflation keys with implicit values 0 (kInflationSource) to 19
 * (kCreateInflatedTets). For example, kNumLayers is 2 and kMaximumLayers is 7, so declaration
 * order fixes every value.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eInflation
{
    kInflationSource,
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
    kProgramControlledInflation,
    kCreateInflatedTets
}
