using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    /// <summary>
    /// Static extensions for converting a <see cref="XamlGradientStopCollection"/> instance to a <see cref="SvgGradientStop"/> or other
    /// supported gradient format.
    /// </summary>
    public static class XamlGradientStopCollectionExtensions
    {
        /// <summary>
        /// Converts a <see cref="XamlGradientStopCollection"/> instance to multiple <see cref="SvgGradientStop"/> instances.
        /// </summary>
        /// <param name="self"><see cref="XamlGradientStopCollection"/> instance to convert.</param>
        public static IEnumerable<SvgGradientStop> ConvertGradientStops(this XamlGradientStopCollection self)
        {
            var list = new List<SvgGradientStop>();
            // The cast through object lets gradient brush types that are passed here still give up
            // their stops through Items1. A null item list yields an empty result.
            var items = self.Items ?? ((object)self as XamlLinearGradientBrush)?.Items1 ?? ((object)self as XamlRadialGradientBrush)?.Items1;
            if (items != null)
            {
                foreach (var item in items)
                {
                    // Nested collections are flattened in document order. Items that are neither
                    // stops nor collections are skipped silently, unlike the conic conversion.
                    if (item is XamlGradientStopCollection xgsc)
                    {
                        list.AddRange(xgsc.ConvertGradientStops());
                        continue;
                    }
                    if (item is XamlGradientStop xgs)
                    {
                        list.Add(xgs.Convert());
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Converst a <see cref="XamlGradientStopCollection"/> instance to a conic gradient <see cref="string"/>.
        /// </summary>
        /// <param name="self"><see cref="XamlGradientStopCollection"/> instance to convert.</param>
        public static string ConvertToConicGradient(this XamlGradientStopCollection self)
        {
            // Starting at 90deg puts the first stop at the 3 o'clock position, since CSS conic
            // gradients otherwise begin at the top.
            return string.Format("conic-gradient(from 90deg, {0})", self.ConvertToConicGradientInternal());
        }

        private static string ConvertToConicGradientInternal(this XamlGradientStopCollection self)
        {
            var sb = new List<string>();
            // The stops are emitted in reverse order, which turns the clockwise CSS sweep the
            // other way round. Items must not be null, and nested collections are reversed in the
            // same way.
            foreach (var item in self.Items.Reverse())
            {
                if (item is XamlGradientStopCollection xgsc)
                {
                    sb.Add(xgsc.ConvertToConicGradientInternal());
                    continue;
                }
                if (item is XamlGradientStop xgs)
                {
                    sb.Add(xgs.ConvertToConicGradientStop());
                    continue;
                }
                // Unknown item types throw here, whereas ConvertGradientStops ignores them.
                throw new System.NotImplementedException();
            }
            return string.Join(", ", sb);
        }
    }
}
