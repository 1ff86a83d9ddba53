/*
 * Extension methods convert a thickness entry's text to and from a WPF Thickness through
 * ThicknessConverter, which accepts one, two or four values. For example, "1,2" gives left and
 * right 1, top and bottom 2.
 */
using System.Windows;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeThicknessExtensions
    {
        static readonly ThicknessConverter _converter = new ThicknessConverter();

        public static Thickness GetThickness(this XmlThemeThickness self)
        {
            return (Thickness)_converter.ConvertFromInvariantString(self.Value);
        }

        public static void SetThickness(this XmlThemeThickness self, Thickness value)
        {
            self.Value = _converter.ConvertToInvariantString(value);
        }
    }
}
