/*
 * Extension methods convert a gradient stop entry, whose offset and color are text, to and from
 * WPF values, and combine both into a GradientStop.
 */
using System;
using System.Globalization;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeGradientStopExtensions
    {
        static readonly ColorConverter _colorConverter = new ColorConverter();

        public static double GetOffset(this XmlThemeGradientStop self)
        {
            // Reading and writing both use invariant culture, so the offset is written with a
            // period and "0.5" reads as 0.5 on any locale.
            return Convert.ToDouble(self.offset, CultureInfo.InvariantCulture);
        }

        public static void SetOffset(this XmlThemeGradientStop self, double value)
        {
            self.offset = value.ToString(CultureInfo.InvariantCulture);
        }

        public static Color GetColor(this XmlThemeGradientStop self)
        {
            // ColorConverter accepts the same text as XAML colors, such as named colors or
            // hexadecimal ARGB values.
            return (Color)_colorConverter.ConvertFromInvariantString(self.color);
        }

        public static void SetColor(this XmlThemeGradientStop self, Color value)
        {
            self.color = _colorConverter.ConvertToInvariantString(value);
        }

        public static GradientStop GetGradientStop(this XmlThemeGradientStop self)
        {
            return new GradientStop
            {
                Offset = self.GetOffset(),
                Color = self.GetColor(),
            };
        }

        public static void SetGradientStop(this XmlThemeGradientStop self, GradientStop value)
        {
            self.SetOffset(value.Offset);
            self.SetColor(value.Color);
        }
    }
}
