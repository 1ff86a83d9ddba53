namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero; the order of the members is part of the interface, so keep it.
/// </summary>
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
