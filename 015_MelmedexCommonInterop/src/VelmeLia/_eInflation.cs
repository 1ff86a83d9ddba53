/*
 * Keys for inflation settings, implicitly 0 to 18; some option keys sit just before their matching
 * key, e.g. kExpansionFactorOption 3 before kExpansionFactor 4, and kMaximumLayersOption 6 before
 * kMaximumLayers 7.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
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
        kProgramControlledInflation
    }
}
