/*
 * The values run in sequence from 0 to 2, and eCompImgNoClip, being 0, is the default.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum CompareImageOptions
    {
        eCompImgNoClip = 0,
        eCompImgOnInitialFile = 1,
        eCompImgOnNewFile = 2
    }
}
