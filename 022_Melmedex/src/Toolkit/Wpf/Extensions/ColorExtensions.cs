namespace Melmedex.Toolkit.Wpf.Extensions
{
    /// <summary>
    /// <see cref="System.Drawing.Color"/> extensions.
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
    }
}
