/*
 * Three options numbered 0 to 2, with eCompImgNoClip as the default zero value.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum CompareImageOptions
    {
        eCompImgNoClip = 0,
        eCompImgOnInitialFile = 1,
        eCompImgOnNewFile = 2,
    }
}
