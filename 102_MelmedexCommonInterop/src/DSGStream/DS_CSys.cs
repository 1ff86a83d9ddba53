/*
 * Two coordinate system choices with implicit values 0 and 1, so kdsNormalizedCartesian is the
 * default.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    public enum DS_CSys
    {
        kdsNormalizedCartesian,
        kdsWin32MMTEXT
    }
}
