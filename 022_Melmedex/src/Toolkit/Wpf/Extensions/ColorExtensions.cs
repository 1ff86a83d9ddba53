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

        /// <summary>
        /// Gets the System.Drawing colour with the same alpha, red, green and blue values.
        /// </summary>
        public static System.Drawing.Color ToColor(this System.Windows.Media.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Gets <paramref name="color"/> with its alpha set to <paramref name="opacity"/> (0 transparent .. 1 opaque).
        /// </summary>
        public static System.Windows.Media.Color FromColorAndOpacity(this System.Windows.Media.Color color, double opacity)
        {
            double alpha = System.Math.Max(0.0, System.Math.Min(1.0, opacity));
            return System.Windows.Media.Color.FromArgb((byte)System.Math.Round(alpha * 255.0), color.R, color.G, color.B);
        }

        /// <summary>
        /// Gets the colour of <paramref name="alpha"/> with the hue <paramref name="hue"/> (degrees, 0..360), saturation
        /// <paramref name="saturation"/> and brightness <paramref name="brightness"/> (0..1) of the HSB (HSV) model.
        /// </summary>
        public static System.Windows.Media.Color FromAhsb(byte alpha, double hue, double saturation, double brightness)
        {
            double s = System.Math.Max(0.0, System.Math.Min(1.0, saturation));
            double v = System.Math.Max(0.0, System.Math.Min(1.0, brightness));
            double h = ((hue % 360.0) + 360.0) % 360.0 / 60.0;
            int sector = (int)System.Math.Floor(h) % 6;
            double f = h - System.Math.Floor(h);
            double p = v * (1.0 - s);
            double q = v * (1.0 - (s * f));
            double t = v * (1.0 - (s * (1.0 - f)));
            double r, g, b;

            switch (sector)
            {
                case 0: r = v; g = t; b = p; break;
                case 1: r = q; g = v; b = p; break;
                case 2: r = p; g = v; b = t; break;
                case 3: r = p; g = q; b = v; break;
                case 4: r = t; g = p; b = v; break;
                default: r = v; g = p; b = q; break;
            }

            return System.Windows.Media.Color.FromArgb(alpha, (byte)System.Math.Round(r * 255.0), (byte)System.Math.Round(g * 255.0),
                                                       (byte)System.Math.Round(b * 255.0));
        }

        /// <summary>
        /// Gets the HSB (HSV) hue of <paramref name="color"/> in degrees (0..360); 0 for a grey.
        /// </summary>
        public static double GetHue(this System.Windows.Media.Color color)
        {
            double r = color.R / 255.0, g = color.G / 255.0, b = color.B / 255.0;
            double max = System.Math.Max(r, System.Math.Max(g, b));
            double delta = max - System.Math.Min(r, System.Math.Min(g, b));

            if (delta == 0.0)
            {
                return 0.0;
            }

            double hue;
            if (max == r)
            {
                hue = (g - b) / delta;
            }
            else if (max == g)
            {
                hue = ((b - r) / delta) + 2.0;
            }
            else
            {
                hue = ((r - g) / delta) + 4.0;
            }

            hue *= 60.0;
            return hue < 0.0 ? hue + 360.0 : hue;
        }

        /// <summary>
        /// Gets the HSB (HSV) saturation of <paramref name="color"/> (0..1).
        /// </summary>
        public static double GetSaturation(this System.Windows.Media.Color color)
        {
            double max = System.Math.Max(color.R, System.Math.Max(color.G, color.B));
            double min = System.Math.Min(color.R, System.Math.Min(color.G, color.B));
            return max == 0.0 ? 0.0 : (max - min) / max;
        }

        /// <summary>
        /// Gets the HSB (HSV) brightness of <paramref name="color"/>, its largest channel (0..1).
        /// </summary>
        public static double GetBrightness(this System.Windows.Media.Color color)
        {
            return System.Math.Max(color.R, System.Math.Max(color.G, color.B)) / 255.0;
        }

        /// <summary>
        /// Gets a palette of colours for the hues <paramref name="hues"/> (degrees), row by row: <paramref name="variations"/>
        /// rows of one colour a hue. Row <paramref name="fullColorRow"/> holds each hue at the largest saturation and
        /// brightness; the rows above it are lighter (saturation falling toward the smallest of
        /// <paramref name="saturationRange"/>, brightness the largest), the rows below it darker (brightness falling toward
        /// the smallest of <paramref name="brightnessRange"/>, saturation the largest). Each row away from the full colours
        /// turns its hue by up to <paramref name="hueShift"/> degrees (lighter rows back, darker rows on), the farthest row
        /// by all of it.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<System.Windows.Media.Color> GeneratePalette(
            System.Collections.Generic.IEnumerable<double> hues, System.Tuple<double, double> saturationRange,
            System.Tuple<double, double> brightnessRange, int variations, int fullColorRow, double hueShift)
        {
            var hueList = new System.Collections.Generic.List<double>(hues);
            var colors = new System.Collections.Generic.List<System.Windows.Media.Color>(hueList.Count * System.Math.Max(0, variations));
            double minSaturation = System.Math.Min(saturationRange.Item1, saturationRange.Item2);
            double maxSaturation = System.Math.Max(saturationRange.Item1, saturationRange.Item2);
            double minBrightness = System.Math.Min(brightnessRange.Item1, brightnessRange.Item2);
            double maxBrightness = System.Math.Max(brightnessRange.Item1, brightnessRange.Item2);
            int fullRow = System.Math.Max(0, System.Math.Min(variations - 1, fullColorRow));
            int lighterRows = fullRow;
            int darkerRows = variations - 1 - fullRow;
            int farthest = System.Math.Max(1, System.Math.Max(lighterRows, darkerRows));

            for (int row = 0; row < variations; row++)
            {
                double saturation = maxSaturation;
                double brightness = maxBrightness;
                if (row < fullRow)
                {
                    // The first row is the lightest: it takes the smallest saturation.
                    saturation = minSaturation + ((maxSaturation - minSaturation) * row / lighterRows);
                }
                else if (row > fullRow)
                {
                    // The last row is the darkest: it takes the smallest brightness.
                    brightness = maxBrightness - ((maxBrightness - minBrightness) * (row - fullRow) / darkerRows);
                }

                double shift = hueShift * (row - fullRow) / farthest;
                foreach (double hue in hueList)
                {
                    colors.Add(FromAhsb(255, hue + shift, saturation, brightness));
                }
            }

            return colors;
        }
    }
}
