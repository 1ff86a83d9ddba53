/*
 * Frame classes as distinct single bits apart from Unknown (0), with 16 skipped; there is no Flags
 * attribute, so ToString shows combined values only as numbers.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    public enum eABrFrameClass
    {
        kABrFrameClass_Unknown = 0,
        kABrFrameClass_Internal = 1,
        kABrFrameClass_External = 2,
        kABrFrameClass_Sheet = 4,
        kABrFrameClass_Winding = 8,
        kABrFrameClass_InnerSing = 32,
        kABrFrameClass_Degen = 64
    }
}
