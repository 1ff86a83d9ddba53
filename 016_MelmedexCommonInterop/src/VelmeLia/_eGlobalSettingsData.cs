/*
 * Declares twelve global settings keys numbered 0 (kGlobalTargetQuality) to 11
 * (kGlobalShapeCheckType) in declaration order; inserting a key renumbers all later ones.
 */
namespace Melmedex.Common.Interop.VelmeLia;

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
    kGlobalDormantEdgesSelection,
    kGlobalTargetExplicitAspectRatio,
    kGlobalShapeCheckType
}
