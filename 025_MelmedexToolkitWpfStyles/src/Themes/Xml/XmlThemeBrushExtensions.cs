using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Effects.Brushes;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeBrushExtensions
    {
        private readonly static ColorConverter _colorConverter = new ColorConverter();

        /// <summary>
        /// Gets the default brush for this theme, shape or color.
        /// </summary>
        /// <param name="self"><see cref="XmlThemeBrush"/> instance.</param> 
        /// <param name="keys">Resource keys.</param>
        public static Brush GetBrush(this XmlThemeBrush self, IEnumerable<ComponentResourceKey> keys)
        {
            // A null or unrecognised Item falls through every branch and yields null rather than
            // throwing.
            if (self.Item is XmlThemeReference reference)
            {
                return reference.GetBrush(keys);
            }
            else if (self.Item is string color)
            {
                // The string is parsed with the invariant culture; a value the converter cannot
                // parse throws instead of giving a brush.
                return new SolidColorBrush((Color)_colorConverter.ConvertFromInvariantString(color));
            }
            else if (self.Item is XmlThemeGradient gradient)
            {
                return gradient.GetBrush();
            }
            else if (self.Item is XmlThemeRadialGradient radialGradient)
            {
                return radialGradient.GetBrush();
            }
            else if (self.Item is XmlThemeCircularGradient circularGradient)
            {
                return circularGradient.GetBrush();
            }
            else if (self.Item is XmlThemeImageReference imageReferece)
            {
                return imageReferece.GetBrush();
            }
            else if (self.Item is XmlThemeImage image)
            {
                return image.GetBrush();
            }
            return null;
        }

        /// <summary>
        /// Sets the default brush for this theme, shape or color.
        /// </summary>
        /// <param name="self"><see cref="XmlThemeBrush"/> instance.</param>
        /// <param name="brush">Brush.</param>
        public static void SetBrush(this XmlThemeBrush self, Brush brush)
        {
            // Check if color is a theme reference
            if ((brush is SolidColorBrush themeReferenceBrush) &&
                (themeReferenceBrush.IsReference()))
            {
                var reference = new XmlThemeReference();
                reference.SetBrush(themeReferenceBrush);
                self.Item = reference;
            }
            // Check if color is a single color
            else if (brush is SolidColorBrush solidColorBrush)
            {
                // Stores the color in the converter's text form, the same form the string branch
                // of GetBrush parses back.
                self.Item = _colorConverter.ConvertToString(solidColorBrush.Color);
            }
            // Check if gradient is linear
            else if (brush is LinearGradientBrush linearGradientBrush)
            {
                var gradient = new XmlThemeGradient();
                gradient.SetBrush(linearGradientBrush);
                self.Item = gradient;
            }
            // Check if gradient is radial
            else if (brush is RadialGradientBrush radialGradientBrush)
            {
                var radialGradient = new XmlThemeRadialGradient();
                radialGradient.SetBrush(radialGradientBrush);
                self.Item = radialGradient;
            }
            // Check if gradient is circular
            else if (brush is VisualBrush visualBrush &&
                (visualBrush.Visual is CircularGradientVisual))
            {
                var circularGradient = new XmlThemeCircularGradient();
                circularGradient.SetBrush(visualBrush);
                self.Item = circularGradient;
            }
            // Check if image is reference
            else if ((brush is ImageBrush imageBrush) &&
                (imageBrush.IsImageReference()))
            {
                var imageReference = new XmlThemeImageReference();
                imageReference.SetBrush(imageBrush);
                self.Item = imageReference;
            }
            // Check if image is assumed to be a single brush image
            else if (brush is ImageBrush singleBrushImageBrush)
            {
                // Brushes of any other type, or null, match no branch and leave Item as it was.
                var image = new XmlThemeImage();
                image.SetBrush(singleBrushImageBrush);
                self.Item = image;
            }
        }
    }
}
