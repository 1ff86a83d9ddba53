/*
 * Only the value 1 is named, so a zero-valued instance matches no member.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum DSStlFileReaderWarningCode
    {
        kStlFileTooLarge = 1
    }
}
