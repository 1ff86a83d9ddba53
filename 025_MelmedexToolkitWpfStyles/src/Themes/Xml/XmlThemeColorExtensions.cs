/*
 * Maps an XmlThemeColor's string value to and from a WPF Color, and to and from a SolidColorBrush
 * of that color.
 */
using System.Windows.Media;
using Melmedex.Toolkit.Common.Themes.Xml;
using Color = System.Windows.Media.Color;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeColorExtensions
    {
        private static readonly ColorConverter _converter = new ColorConverter();
        public static Color GetColor(this XmlThemeColor self) => (Color)_converter.ConvertFromInvariantString(self.Value);
        /// <summary>
        /// The invariant form is #AARRGGBB, so opaque blue is stored as "#FF0000FF".
        /// </summary>
        public static void SetColor(this XmlThemeColor self, Color value) => self.Value = _converter.ConvertToInvariantString(value);


        public static SolidColorBrush GetBrush(this XmlThemeColor self) => new SolidColorBrush {Color = self.GetColor()};
        /// <summary>
        /// Only the brush's Color is kept, and GetBrush rebuilds a new brush from that color alone.
        /// </summary>
        public static void SetBrush(this XmlThemeColor self, SolidColorBrush value) => self.SetColor(value.Color);
    }
}
