/*
 * Its single member is 1, so the default value 0 matches no name.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum DSStlFileReaderWarningCode
    {
        kStlFileTooLarge = 1,
    }
}
