/*
 * Extension methods map a linear gradient entry, whose start point, end point and stops are held
 * as text, to and from a LinearGradientBrush. Points go through a shared PointConverter with
 * invariant culture, so "0,0" and "1,1" give a top-left to bottom-right gradient. Stops are
 * converted one by one by the gradient stop extensions.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeGradientExtensions
    {
        static readonly PointConverter _pointConverter = new PointConverter();

        public static Point GetStartPoint(this XmlThemeGradient self)
        {
            return (Point)_pointConverter.ConvertFromInvariantString(self.start);
        }

        public static void SetStartPoint(this XmlThemeGradient self, Point value)
        {
            self.start = _pointConverter.ConvertToInvariantString(value);
        }

        public static Point GetEndPoint(this XmlThemeGradient self)
        {
            return (Point)_pointConverter.ConvertFromInvariantString(self.end);
        }

        public static void SetEndPoint(this XmlThemeGradient self, Point value)
        {
            self.end = _pointConverter.ConvertToInvariantString(value);
        }

        /// <summary>
        /// Only StartPoint, EndPoint and the stops are read; other brush properties keep their
        /// defaults.
        /// </summary>
        public static LinearGradientBrush GetBrush(this XmlThemeGradient self)
        {
            return new LinearGradientBrush
            {
                StartPoint = self.GetStartPoint(),
                EndPoint = self.GetEndPoint(),
                GradientStops = new GradientStopCollection(self.stop.Select(s => s.GetGradientStop())),
            };
        }

        public static void SetBrush(this XmlThemeGradient self, LinearGradientBrush value)
        {
            self.SetStartPoint(value.StartPoint);
            self.SetEndPoint(value.EndPoint);

            // The stop array is replaced, not merged, and keeps the brush's stop order.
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
