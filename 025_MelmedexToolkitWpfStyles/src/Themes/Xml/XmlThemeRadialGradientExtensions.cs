/*
 * Extension methods map a radial gradient entry, whose center, radii and stops are held as text,
 * to and from a RadialGradientBrush. The center goes through a shared PointConverter and each
 * radius through a shared LengthConverter, both with invariant culture, so a radius can be a plain
 * number such as "0.5" or carry a unit suffix. Stops are converted with the gradient stop
 * extensions.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeRadialGradientExtensions
    {
        static readonly PointConverter _pointConverter = new PointConverter();
        static readonly LengthConverter _lengthConverter = new LengthConverter();

        public static Point GetCenter(this XmlThemeRadialGradient self)
        {
            return (Point)_pointConverter.ConvertFromInvariantString(self.center);
        }

        public static void SetCenter(this XmlThemeRadialGradient self, Point value)
        {
            self.center = _pointConverter.ConvertToInvariantString(value);
        }

        public static double GetRadiusX(this XmlThemeRadialGradient self)
        {
            return (double)_lengthConverter.ConvertFromInvariantString(self.radiusX);
        }

        public static void SetRadiusX(this XmlThemeRadialGradient self, double value)
        {
            self.radiusX = _lengthConverter.ConvertToInvariantString(value);
        }

        public static double GetRadiusY(this XmlThemeRadialGradient self)
        {
            return (double)_lengthConverter.ConvertFromInvariantString(self.radiusY);
        }

        public static void SetRadiusY(this XmlThemeRadialGradient self, double value)
        {
            self.radiusY = _lengthConverter.ConvertToInvariantString(value);
        }

        /// <summary>
        /// Only Center, RadiusX, RadiusY and the stops are read; GradientOrigin and the other brush
        /// properties keep their defaults.
        /// </summary>
        public static RadialGradientBrush GetBrush(this XmlThemeRadialGradient self)
        {
            return new RadialGradientBrush
            {
                Center = self.GetCenter(),
                RadiusX = self.GetRadiusX(),
                RadiusY = self.GetRadiusY(),
                GradientStops = new GradientStopCollection(self.stop.Select(s => s.GetGradientStop())),
            };
        }

        /// <summary>
        /// Radii are written back as plain numbers, so a radius read from "1in" is stored as "96".
        /// </summary>
        public static void SetBrush(this XmlThemeRadialGradient self, RadialGradientBrush value)
        {
            self.SetCenter(value.Center);
            self.SetRadiusX(value.RadiusX);
            self.SetRadiusY(value.RadiusY);

            // The stop array is replaced wholesale and follows the brush's stop order.
            self.stop = value.GradientStops
                .Select(s =>
                {
                    var element = new XmlThemeGradientStop();

                    element.SetOffset(s.Offset);
                    element.SetColor(s.Color);

                    return element;
                })
                .ToArray();
        }
    }
}
