using System.Drawing;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// The look of an object as GraphicsHelper.GetGraphicsStyle gathers it: its base colour or
    /// colour material, fill and rendering style, and for annotations and layered items their font,
    /// line style and line weight. A property no source gave keeps its default.
    /// </summary>
    public class GraphicsStyle
    {
        public Color BaseColor { get; set; }

        public IColorMaterial ColorMaterial { get; set; }

        public FillStyle FillStyle { get; set; }

        public RenderingStyle RenderingStyle { get; set; }

        public IFontProperties FontProperties { get; set; }

        public ILineStyle LineStyle { get; set; }

        public LineWeight LineWeight { get; set; }
    }
}
