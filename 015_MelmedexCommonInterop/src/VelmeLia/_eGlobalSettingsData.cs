/*
 * Keys 0 to 10 for global settings; dormant vertices and dormant edges each take an id key
 * followed by a selection key, at 5 to 8.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eGlobalSettingsData
    {
        kGlobalTargetQuality = 0,
        kGlobalTargetSkewness,
        kGlobalTargetJacobianRatio,
        kGlobalUseTargetLimits,
        kGlobalTargetMinLength,
        kGlobalUserTempDirectory,
        kGlobalDormantVerticesId,
        kGlobalDormantVerticesSelection,
        kGlobalDormantEdgesId,
        kGlobalDormantEdgesSelection,
        kGlobalTargetExplicitAspectRatio
    }
}
