/*
 * Extension methods translate the text Value of a corner entry to and from a WPF CornerRadius.
 * Both directions use one shared CornerRadiusConverter with invariant culture, so the text
 * round-trips.
 */
using System.Windows;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeCornerExtensions
    {
        static readonly CornerRadiusConverter _converter = new CornerRadiusConverter();

        public static CornerRadius GetCornerRadius(this XmlThemeCorner self)
        {
            return (CornerRadius)_converter.ConvertFromInvariantString(self.Value);
        }

        public static void SetCornerRadius(this XmlThemeCorner self, CornerRadius value)
        {
            self.Value = _converter.ConvertToInvariantString(value);
        }
    }
}
