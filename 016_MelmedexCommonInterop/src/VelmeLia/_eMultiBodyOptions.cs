namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares options with kNoMultiBodies at -1, then 0 (kInflateProgramControlled) to 5
/// (kInflateDefinedBoundary).
/// </summary>
public enum _eMultiBodyOptions
{
    kNoMultiBodies = -1,
    kInflateProgramControlled,
    kInflateOnlyEnclosureBodies,
    kInflateBothDirections,
    kInflateNormalFaceDirection,
    kInflateReverseFaceDirection,
    kInflateDefinedBoundary
}
