using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

using System.Text.RegularExpressions;

namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    /// <summary>
    /// Static extension class for <see cref="XamlDrawingImage"/>.
    /// </summary>
    public static class XamlDrawingImageExtensions
    {
        /// <summary>
        /// Captures the identifier after "ImageKeys." in a markup extension such as "{x:Static
        /// local:ImageKeys.Home}", giving "Home". The dot is unescaped, so any single character is
        /// accepted there.
        /// </summary>
        private const string _keyPattern = @"^\{\s*x:Static\s+\w+:ImageKeys.(?<id>\w+)\s*\}$";

        /// <summary>
        /// Converts a <see cref="XamlDrawingImage"/> to a <see cref="SvgRoot"/>.
        /// </summary>
        /// <param name="xaml"><see cref="XamlDrawingImage"/> to convert.</param>
        /// <param name="rect">Location and size of the graphics device.</param>
        public static SvgRoot Convert(this XamlDrawingImage xaml, SvgRect rect)
        {
            var className = xaml.GetName();
            // The drawing is converted first; the returned root then has its class, viewBox and
            // size set, overwriting whatever the drawing conversion put there.
            var svg = xaml.DrawingImageDrawing.Convert<SvgRoot>(rect);

            svg.@class = className;
            // The viewBox mirrors the device rectangle, e.g. x=0, y=0, width=24, height=24 gives
            // "0 0 24 24", so shape coordinates keep their XAML units while the image scales to
            // fill its container.
            svg.viewBox = string.Format("{0} {1} {2} {3}", rect.x, rect.y, rect.width, rect.height);
            svg.width = "100%";
            svg.height = "100%";

            return svg;
        }

        /// <summary>
        /// Returns the id of the drawing.
        /// </summary>
        /// <param name="xaml"><see cref="XamlDrawingImage"/> to convert.</param>
        public static string GetName(this XamlDrawingImage xaml)
        {
            // A key that does not match the pattern is returned unchanged. A null key reaches
            // Regex.Match, which throws ArgumentNullException.
            var key = xaml.Key;
            var keyMatch = Regex.Match(key, _keyPattern);

            if (keyMatch.Success)
            {
                return keyMatch.Groups["id"].Value;
            }

            return key;
        }
    }
}
