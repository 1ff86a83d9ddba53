namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    using System.Globalization;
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
            // The offset is written as an invariant-culture number, so 0.5 becomes "0.5".
            var stop = new SvgGradientStop
            {
                offset = self.Offset.ToString(CultureInfo.InvariantCulture),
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
            // N2 formatting uses the invariant culture, so the decimal separator is the "." that
            // CSS expects.
            var angle = string.Format(CultureInfo.InvariantCulture, "{0:N2}deg", totalDegrees);
            return $"{color} {angle}";
        }
    }
}
