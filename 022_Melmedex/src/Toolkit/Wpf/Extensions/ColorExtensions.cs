namespace Melmedex.Toolkit.Wpf.Extensions
{
    /// <summary>
    /// Colour extensions.
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        /// Gets the WPF colour with the same alpha, red, green and blue values.
        /// </summary>
        public static System.Windows.Media.Color FromColor(this System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Gets the colour lying at <paramref name="weight"/> between <paramref name="from"/> (0) and
        /// <paramref name="to"/> (1), channel by channel.
        /// </summary>
        public static System.Windows.Media.Color Interpolate(System.Windows.Media.Color from, System.Windows.Media.Color to, float weight)
        {
            return System.Windows.Media.Color.FromArgb(
                (byte)(from.A + (to.A - from.A) * weight),
                (byte)(from.R + (to.R - from.R) * weight),
                (byte)(from.G + (to.G - from.G) * weight),
                (byte)(from.B + (to.B - from.B) * weight));
        }
    }
}
