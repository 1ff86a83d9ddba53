/*
 * Turns a XAML linear gradient brush into an SVG linear gradient. Each call takes the next number
 * from the static IdCount, which every call shares, so ids run linear0, linear1 and so on for the
 * life of the process. Resetting IdCount can produce repeated ids. Start and end points are copied
 * only when both are present. A transform is carried over only in absolute mapping mode.
 */
namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    using System;
    using System.Linq;

    using Melmedex.Toolkit.Common.Extensions.Parsers;
    using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
    using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

    /// <summary>
    /// VectorGraphics XamlLinearGradientBrush Class extension.
    /// </summary>
    public static class XamlLinearGradientBrushExtensions
    {
        /// <summary>
        /// Id Count Property for create unique Id's for property id attribute;.
        /// </summary>
        public static int IdCount { get; set; }

        /// <summary>
        /// XamlLinearGradientBrush Convert extension.
        /// </summary>
        /// <param name="self">XamlLinearGradientBrush.</param>
        /// <returns>SvgLinearGradient.</returns>
        public static SvgLinearGradient Convert(this XamlLinearGradientBrush self)
        {
            /* Create Id */
            var id = $"linear{IdCount++}";

            var gradient = new SvgLinearGradient();

            var items = self.ConvertGradientStops();
            // Coordinates need both points. With only one point present, no x1, y1, x2 or y2 is
            // written, and each Specified flag stays false.
            if (!string.IsNullOrEmpty(self.StartPoint) && !string.IsNullOrEmpty(self.EndPoint))
            {
                // ParsePoint reads invariant-culture "x,y" text, so "0,1" gives x 0 and y 1.
                // Malformed text throws here, and no gradient is returned.
                var start = ParseFunctions.ParsePoint(self.StartPoint);
                var end = ParseFunctions.ParsePoint(self.EndPoint);

                gradient.x1 = start.Item1;
                gradient.y1 = start.Item2;
                gradient.x2 = end.Item1;
                gradient.y2 = end.Item2;

                gradient.x1Specified = true;
                gradient.y1Specified = true;
                gradient.x2Specified = true;
                gradient.y2Specified = true;
            }

            if (self.MappingModeSpecified && self.MappingMode == XamlGradientMappingMode.Absolute)
            {
                /* If MappingMode = Absolute the gradientUnits must be 'userSpaceOnUse' */
                gradient.gradientUnitsSpecified = true;
                gradient.gradientUnits = SvgGradientUnits.userSpaceOnUse;

                /* Check for Transform Property */
                if (!string.IsNullOrEmpty(self.Transform))
                {
                    // A Transform string is wrapped as written, so "1,0,0,1,5,5" becomes
                    // "matrix(1,0,0,1,5,5)". It takes precedence over any transform group in
                    // Items1.
                    gradient.gradientTransform = $"matrix({self.Transform})";
                }
                else
                {
                    /* Process Items */
                    if (self.Items1?.FirstOrDefault(i => i is XamlTransformGroup) is XamlTransformGroup transform)
                    {
                        // Only the first transform group in Items1 is used. With no group present,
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
