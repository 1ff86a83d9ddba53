/*
 * The values start at 1, so a zero value names no notification code.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum GraphicsNotifyCode
    {
        eDeleteSlicePlane = 1,
        eUpdateComposite = 2
    }
}
