namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
    using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

    /// <summary>
    /// VectorGraphics XamlViewbox Class extension.
    /// </summary>
    public static class XamlViewboxExtensions
    {
        /// <summary>
        /// Convert xaml viewbox to SVG root.
        /// </summary>
        /// <param name="xaml">Xaml viewbox root element.</param>
        /// <returns>SVG root element.</returns>
        public static SvgRoot Convert(this XamlViewbox xaml)
        {
            // This assumes the fixed Rectangle → Fill → DrawingBrush → Drawing chain. Any missing
            // link throws a NullReferenceException.
            var group = xaml.Rectangle.RectangleFill.DrawingBrush.DrawingBrushDrawing;
            // The background rectangle spans the full viewbox from the origin and is passed into
            // the drawing conversion.
            var background = new SvgRect()
            {
                width = xaml.Width,
                height = xaml.Height,
                x = 0,
                y = 0,
            };
            var svg = group.Convert<SvgRoot>(background);
            // The braces around 0 interpolate a literal zero, which gives "0 0 W H".
            var viewBox = $"{0} {0} {xaml.Width} {xaml.Height}";
            svg.viewBox = viewBox;
            return svg;
        }
    }
}
