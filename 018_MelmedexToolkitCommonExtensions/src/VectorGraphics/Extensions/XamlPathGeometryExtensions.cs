/*
 * Builds SVG path data text from XAML path geometry. A geometry uses its Figures string when
 * present and otherwise converts its structured path figure. A figure is written as an SVG move,
 * followed by one line or cubic curve command per segment and an optional close. Both paths end in
 * ConvertPathData, which strips the XAML fill-rule markers and trims the text.
 */
namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;

    using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

    /// <summary>
    /// VectorGraphics XamlPathGeometry Class extension.
    /// </summary>
    public static class XamlPathGeometryExtensions
    {
        /// <summary>
        /// ConvertPathData.
        /// </summary>
        /// <param name="data">Path data.</param>
        /// <returns>Converted path data.</returns>
        public static string ConvertPathData(this string data) => Regex.Replace(Regex.Replace(data, "F0", string.Empty), "F1", string.Empty).Trim();

        /// <summary>
        /// XamlPathGeometry Convert extension.
        /// </summary>
        /// <param name="self">XamlPathGeometry.</param>
        /// <returns>SvgRect geometry.</returns>
        public static string Convert(this XamlPathGeometry self)
        {
            // The Figures string wins over structured figures. If the figure chain is missing, the
            // null-conditional access yields null, which is rejected just below.
            var geometryData = !string.IsNullOrEmpty(self.Figures)
                        ? self.Figures
                        : self.PathGeometryFigures?.PathFigure?.Convert();

            if (string.IsNullOrEmpty(geometryData))
            {
                throw new InvalidOperationException("no geometry data");
            }

            // ConvertPathData removes every "F0" and "F1" substring and then trims, so "F1 M 0,0 L
            // 10,10 Z" becomes "M 0,0 L 10,10 Z".
            return ConvertPathData(geometryData);
        }

        /// <summary>
        /// XamlPathFigure Convert extension.
        /// </summary>
        /// <param name="self">XamlPathFigure.</param>
        /// <returns>SvgRect geometry.</returns>
        public static string Convert(this XamlPathFigure self)
        {
            var data = new StringBuilder();

            data.AppendFormat("M {0} ", self.StartPoint);

            /* If only one item and item is XamlPathFigure we need to Delve deeper ;) */
            var items = self.Items;
            // A figure whose only item is a nested figure is unwrapped one level, and the nested
            // figure's segments are used in its place. The nested figure's own start point and
            // IsClosed are ignored.
            if (self.Items.Length == 1)
            {
                if (self.Items[0] is XamlPathFigure pathFigure)
                {
                    items = pathFigure.Items;
                }
            }

            // Segments keep their order. For example, start "0,0" followed by a line to "10,10"
            // gives "M 0,0 L 10,10 ".
            foreach (var item in items)
            {
                if (item is XamlLineSegment lineSegment)
                {
                    /* Remove any line breaks produced by DataContractSerializer */
                    var point = Regex.Replace(lineSegment.Point, @"\s", string.Empty);
                    data.AppendFormat("L {0} ", point);
                }
                else if (item is XamlBezierSegment bezierSegment)
                {
                    /* Remove any line breaks produced by DataContractSerializer */
                    var point1 = Regex.Replace(bezierSegment.Point1, @"\s", string.Empty);
                    var point2 = Regex.Replace(bezierSegment.Point2, @"\s", string.Empty);
                    var point3 = Regex.Replace(bezierSegment.Point3, @"\s", string.Empty);
                    // A cubic command takes two control points and then the end point, each
                    // stripped of whitespace, so "5, 5" becomes "5,5".
                    data.AppendFormat("C {0} {1} {2} ", point1, point2, point3);
                }
                else
                {
                    // Any segment type other than line or cubic bezier stops the conversion with
                    // an exception.
                    throw new NotImplementedException();
                }
            }

            // IsClosed is text. "True" or "true" appends Z, any other non-boolean text makes
            // Convert.ToBoolean throw, and empty text leaves the path open.
            if (!string.IsNullOrEmpty(self.IsClosed) && System.Convert.ToBoolean(self.IsClosed.ToLower()))
            {
                data.Append("Z");
            }

            var geometryData = data.ToString();

            if (string.IsNullOrEmpty(geometryData))
            {
                throw new InvalidOperationException("no geometry data");
            }

            // The trim here also drops the trailing space that each appended command leaves
            // behind.
            return ConvertPathData(geometryData);
        }
    }
}
