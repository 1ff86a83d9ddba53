namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero in order, and the native side reads them by number.
/// </summary>
public enum _eGlobalSettingsData
{
    kGlobalTargetQuality,
    kGlobalTargetSkewness,
    kGlobalTargetJacobianRatio,
    kGlobalUseTargetLimits,
    kGlobalTargetMinLength,
    kGlobalUserTempDirectory,
    kGlobalDormantVerticesId,
    kGlobalDormantVerticesSelection,
    kGlobalDormantEdgesId,
    kGlobalDormantEdgesSelection
}
