using System.Drawing;
using DxWrapper;

namespace OblaLio.Rasterizer
{
    /// <summary>
    /// Where the scan line sends the glyphs of one text: to a glyph receiver (the outlines
    /// themselves, curves flattened when a deviation is given), or drawn, on the printer's graphics
    /// when there is one, otherwise on the device, with selected glyphs behind the selection color.
    /// </summary>
    public class RenderInfo
    {
        internal readonly Glyph glyph;
        internal readonly double curveDeviation;
        internal readonly double angleDeviation;
        internal readonly Device device;
        internal readonly IGraphics2D graphics;
        internal readonly Color selectionColor;

        public RenderInfo(Device device, IGraphics2D graphics, Color selectionColor)
        {
            this.device = device;
            this.graphics = graphics;
            this.selectionColor = selectionColor;
        }

        /// <summary>The outlines go to the glyph with their curves.</summary>
        public RenderInfo(Glyph glyph)
        {
            this.glyph = glyph;
        }

        /// <summary>
        /// The outlines go to the glyph with their curves flattened into lines, within the sagitta
        /// curveDeviation and the turn angleDeviation (radians) per line.
        /// </summary>
        public RenderInfo(Glyph glyph, double curveDeviation, double angleDeviation)
        {
            this.glyph = glyph;
            this.curveDeviation = curveDeviation;
            this.angleDeviation = angleDeviation;
        }
    }
}
