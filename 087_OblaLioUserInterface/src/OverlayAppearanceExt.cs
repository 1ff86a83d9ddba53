/*
 * Resolves the color an overlay appearance imposes on a base color.
 */
namespace OblaLio.UserInterface
{
    using global::System;
    using global::System.Drawing;

    public static class OverlayAppearanceExt
    {
        /// <summary>
        /// With no appearance the color is kept, and an explicit Color wins. Otherwise a negative
        /// Alpha keeps the color and any other Alpha replaces only its alpha; for example, 128 on
        /// opaque red gives red at alpha 128.
        /// </summary>
        public static Color ResolveColor(this OverlayAppearance overlayAppear, Color color)
        {
            while (true)
            {
                if (overlayAppear == null)
                    return color;

                if (overlayAppear.Color == null)
                {
                    if (overlayAppear.Alpha < 0)
                        return color;

                    return Color.FromArgb(overlayAppear.Alpha, color);
                }
                return overlayAppear.Color.Value;
            }
        }
    }
}
