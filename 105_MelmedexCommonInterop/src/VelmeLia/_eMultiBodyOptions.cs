namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Minus one means no multi-body option.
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
