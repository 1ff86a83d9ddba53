/*
 * Multibody inflation options run from -1 for none to 5, with program-controlled at 0.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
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
}
