/*
 * Extension methods read and write a font entry's text Value as a WPF FontFamily through a shared
 * FontFamilyConverter with invariant culture. The text may name several comma-separated fallback
 * families.
 */
using System.Windows.Media;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeFontExtensions
    {
        static readonly FontFamilyConverter _converter = new FontFamilyConverter();

        public static FontFamily GetFontFamily(this XmlThemeFont self)
        {
            return (FontFamily)_converter.ConvertFromInvariantString(self.Value);
        }

        public static void SetFontFamily(this XmlThemeFont self, FontFamily value)
        {
            self.Value = _converter.ConvertToInvariantString(value);
        }
    }
}
