/*
 * Extension methods convert a length entry's text to and from a double through LengthConverter,
 * which accepts units. For example, "1in" reads as 96 and is written back as plain pixels.
 */
using System.Windows;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeLengthExtensions
    {
        static readonly LengthConverter _converter = new LengthConverter();

        public static double GetLength(this XmlThemeLength self)
        {
            return (double)_converter.ConvertFromInvariantString(self.Value);
        }

        public static void SetLength(this XmlThemeLength self, double value)
        {
            self.Value = _converter.ConvertToInvariantString(value);
        }
    }
}
