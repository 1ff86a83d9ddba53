/*
 * Turns a XAML radial gradient brush into an SVG radial gradient. Each call takes the next number
 * from the static IdCount, which every call shares, so ids run Radial0, Radial1 and so on for the
 * life of the process. Center, origin and radius are each copied only when present. A transform is
 * carried over only in absolute mapping mode.
 */
namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    using System;
    using System.Linq;

    using Melmedex.Toolkit.Common.Extensions.Parsers;
    using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
    using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

    /// <summary>
    /// VectorGraphics XamlRadialGradientBrush Class extension.
    /// </summary>
    public static class XamlRadialGradientBrushExtensions
    {
        /// <summary>
        /// Id Count Property for create unique Id's for property id attribute;.
        /// </summary>
        public static int IdCount { get; set; }

        /// <summary>
        /// XamlRadialGradientBrush Convert extension.
        /// </summary>
        /// <param name="self">XamlRadialGradientBrush.</param>
        /// <returns>SvgRadialGradient.</returns>
        public static SvgRadialGradient Convert(this XamlRadialGradientBrush self)
        {
            /* Create Id */
            var id = $"Radial{IdCount++}";

            var gradient = new SvgRadialGradient();

            var items = self.ConvertGradientStops();
            // Center maps to cx and cy as invariant "x,y" text, for example "0.5,0.5". Malformed
            // text throws in ParsePoint.
            if (!string.IsNullOrEmpty(self.Center))
            {
                var center = ParseFunctions.ParsePoint(self.Center);
                gradient.cx = center.Item1;
                gradient.cy = center.Item2;
                gradient.cxSpecified = true;
                gradient.cySpecified = true;
            }

            // GradientOrigin becomes the focal point fx and fy. Without it, no focal attributes
            // are written.
            if (!string.IsNullOrEmpty(self.GradientOrigin))
            {
                var origin = ParseFunctions.ParsePoint(self.GradientOrigin);
                gradient.fx = origin.Item1;
                gradient.fy = origin.Item2;
                gradient.fxSpecified = true;
                gradient.fySpecified = true;
            }

            // SVG has a single radius, so the two XAML radii are averaged. With RadiusX "0.6" and
            // RadiusY "0.4", r is 0.5. A missing radius converts from null to 0, so RadiusX "0.6"
            // alone gives r 0.3.
            if (!string.IsNullOrEmpty(self.RadiusX) || !string.IsNullOrEmpty(self.RadiusY))
            {
                var rx = System.Convert.ToDouble(self.RadiusX, System.Globalization.CultureInfo.InvariantCulture);
                var ry = System.Convert.ToDouble(self.RadiusY, System.Globalization.CultureInfo.InvariantCulture);
                gradient.r = (rx + ry) / 2;
                gradient.rSpecified = true;
            }

            if (self.MappingModeSpecified && self.MappingMode == XamlGradientMappingMode.Absolute)
            {
                /* If MappingMode = Absolute the gradientUnits must be 'userSpaceOnUse' */
                gradient.gradientUnitsSpecified = true;
                gradient.gradientUnits = SvgGradientUnits.userSpaceOnUse;

                /* Check for Transform Property */
                if (!string.IsNullOrEmpty(self.Transform))
                {
                    // A Transform string is wrapped as written in matrix(...). It takes precedence
                    // over any transform group in Items1.
                    gradient.gradientTransform = $"matrix({self.Transform})";
                }
                else
                {
                    /* Process Items */
                    if (self.Items1?.FirstOrDefault(i => i is XamlTransformGroup) is XamlTransformGroup transform)
                    {
                        // Only the first transform group in Items1 is converted. Otherwise
                        // gradientTransform stays unset.
                        gradient.gradientTransform = transform.Convert();
                    }
                }
            }

            gradient.Items = items.ToArray();
            gradient.id = id;
            return gradient;
        }
    }
}
