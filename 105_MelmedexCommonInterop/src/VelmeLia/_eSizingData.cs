namespace Melmedex.Common.Interop.VelmeLia;

public enum _eSizingData
{
    kSizingElementSize,
    kSizingNumDivs,
    kSpecialInfoAboutControl,
    /// <summary>
    /// kSizingSphereCenter is 3, and its X, Y and Z members are separate entries at 4, 5 and 6.
    /// </summary>
    kSizingSphereCenter,
    kSizingSphereCenterX,
    kSizingSphereCenterY,
    kSizingSphereCenterZ,
    kSizingSphereInnerRadius,
    kSizingSphereOuterRadius,
    kSizingType,
    kBiasType,
    kBias,
    kSizingCurvatureAngle,
    kSizingTransition,
    /// <summary>
    /// The body influence members take 14 to 19.
    /// </summary>
    kBodyInfluencePartId,
    kBodyInfluenceBodyId,
    kBodyInfluencePoints,
    kBodyInfluenceIndices,
    kBodyInfluenceFacetShape,
    kBodyInfluenceBodyActive,
    kBiasOption,
    kBiasFirstGrowthRate,
    kBiasReversed,
    kLocalMinSize,
    kAdvancedSizeFunction,
    kProximitySizeSources,
    kNumCellGap,
    kLocalDefeaturingTolerance,
    kLocalProximityMinSize,
    kElementSizeScale,
    kDefeatureSizeScale,
    kCurvMinSizeScale,
    kProxMinSizeScale,
    kInfluenceVolume,
    /// <summary>
    /// Takes 34, the highest value.
    /// </summary>
    kAffectedDistance
}
