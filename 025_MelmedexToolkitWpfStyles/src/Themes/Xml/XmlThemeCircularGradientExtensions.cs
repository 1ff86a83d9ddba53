/*
 * Converts between the string fields of an XmlThemeCircularGradient and a VisualBrush that draws a
 * CircularGradientVisual. Center and angle go through shared WPF converters that use the invariant
 * culture, and gradient stops are mapped one by one in both directions.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Themes.Xml;
using Melmedex.Toolkit.Wpf.Effects.Brushes;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeCircularGradientExtensions
    {
        private static readonly PointConverter _pointConverter = new PointConverter();
        /// <summary>
        /// The invariant culture keeps the text format independent of locale, so a center of (0.5,
        /// 0.5) is stored as "0.5,0.5".
        /// </summary>
        public static Point GetCenter(this XmlThemeCircularGradient self) => (Point) _pointConverter.ConvertFromInvariantString(self.center);
        public static void SetCenter(this XmlThemeCircularGradient self, Point value) => self.center = _pointConverter.ConvertToInvariantString(value);
        
        private static readonly LengthConverter _lengthConverter = new LengthConverter();
        /// <summary>
        /// The angle is parsed with LengthConverter, so it is read as a plain number or as a length
        /// with units.
        /// </summary>
        public static double GetAngle(this XmlThemeCircularGradient self) => (double) _lengthConverter.ConvertFromInvariantString(self.angle);
        public static void SetAngle(this XmlThemeCircularGradient self, double value) => self.angle = _lengthConverter.ConvertToInvariantString(value);

        /// <summary>
        /// Each call builds a new visual from the stored fields, so later edits to the returned
        /// brush are not written back to self.
        /// </summary>
        public static VisualBrush GetBrush(this XmlThemeCircularGradient self) =>
            new VisualBrush
            {
                Visual = new CircularGradientVisual
                    {
                        Angle = self.GetAngle(),
                        Center = self.GetCenter(),
                        GradientStops = new GradientStopCollection(self.stop.Select(s => s.GetGradientStop()))
                    }
            };

        public static void SetBrush(this XmlThemeCircularGradient self, VisualBrush value)
        {
            // If the brush's Visual is not a CircularGradientVisual, visual is null and the next
            // line throws.
            var visual = value.Visual as CircularGradientVisual;
            self.SetCenter(visual.Center);
            self.SetAngle(visual.Angle);
            self.stop = visual.GradientStops.Select(s =>
                {
                    var stop = new XmlThemeGradientStop();
                    stop.SetOffset(s.Offset);
                    stop.SetColor(s.Color);
                    return stop;
                })
                .ToArray();
        }
    }
}
