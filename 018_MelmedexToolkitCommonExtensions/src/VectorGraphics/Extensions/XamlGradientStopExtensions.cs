namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    using Melmedex.Toolkit.Common.Extensions.Parsers;
    using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
    using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

    /// <summary>
    /// VectorGraphics XamlGradientStop Class extension.
    /// </summary>
    public static class XamlGradientStopExtensions
    {
        /// <summary>
        /// Percent Format GradientStop.
        /// </summary>
        public const string GradientStopPercentFormat = "{0:P0}";

        /// <summary>
        /// XamlGradientStop Convert extension.
        /// </summary>
        /// <param name="self">XamlGradientStop.</param>
        /// <returns>SvgGradientStop.</returns>
        public static SvgGradientStop Convert(this XamlGradientStop self)
        {
            // The offset is written with the current culture's percent format, so 0.5 becomes "50
            // %" or "50%", depending on the culture.
            var stop = new SvgGradientStop
            {
                offset = string.Format(GradientStopPercentFormat, self.Offset),
            };

            /* Evaluate Color Opacity */
            var simpleColor = SimpleColor.FromString(self.Color);
            // An opaque colour leaves stop-opacity unset. Any lower alpha is moved into
            // stop-opacity as a fraction, for example A = 128 gives 128 / 255 ≈ 0.502.
            if (simpleColor.A != 255)
            {
                stop.stopopacity = (double)simpleColor.A / 255;
                stop.stopopacitySpecified = true;
            }

            /* Build SvgGradientStopColor */
            var color = new SimpleColor(255, simpleColor.R, simpleColor.G, simpleColor.B);
            // The alpha is forced to 255 first, so ToHtmlString yields plain "#RRGGBB" and the
            // opacity is not applied twice.
            stop.stopcolor = color.ToHtmlString();

            return stop;
        }

        /// <summary>
        /// ConvertToConicGradientStop.
        /// </summary>
        /// <param name="self">XamlGradientStop.</param>
        /// <returns>string.</returns>
        public static string ConvertToConicGradientStop(this XamlGradientStop self)
        {
            var color = SimpleColor.FromString(self.Color).ToHtmlString();
            // The angle runs the opposite way to the offset. Offset 0 maps to 360deg and offset
            // 0.25 maps to 270deg.
            var totalDegrees = (1 - self.Offset) * 360;
            // N2 formatting follows the current culture, so the decimal and group separators can
            // differ from the "." that CSS expects.
            var angle = string.Format("{0:N2}deg", totalDegrees);
            return $"{color} {angle}";
        }
    }
}
