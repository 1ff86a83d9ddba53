/*
 * Codes start at 1, so the default value 0 matches no member.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum GraphicsNotifyCode
    {
        eDeleteSlicePlane = 1,
        eUpdateComposite = 2,
    }
}
