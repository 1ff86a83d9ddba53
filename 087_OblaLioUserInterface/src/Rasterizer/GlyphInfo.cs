using System.Drawing;

namespace OblaLio.Rasterizer
{
    /// <summary>
    /// One glyph as the text code hands it to the scan line: its outline (from the font cache) and
    /// where and how it is placed in the text's own plane. The text code fills one instance and
    /// changes it glyph by glyph.
    /// </summary>
    public class GlyphInfo
    {
        /// <summary>The outline: an (x, y) pair per flag, in font units of one em.</summary>
        public double[] glyphVertices;
        /// <summary>1 starts a contour, 2 is a line point, 3 each half of a (control, anchor) pair, 95 ends a contour, 0 ends the glyph.</summary>
        public byte[] glyphFlags;
        public Color color;
        public double scale;
        public double widthFactor;
        public double originX;
        /// <summary>The local point the glyph is turned about.</summary>
        public double originX2;
        public double originY;
        public double originZ;
        public double width;
        public double height;
        public double incX;
        public double lineAscent;
        public double lineDescent;
        public double underlineSize;
        public double underlinePosition;
        public double strikeoutSize;
        public double strikeoutPosition;
        /// <summary>A stroke font's contours are open lines, not filled outlines.</summary>
        public bool stroke;
        public bool selected;
        public bool newLine;
        public bool underLine;
        public bool strokeThrough;

        public GlyphInfo()
        {
            this.widthFactor = 1.0;
        }

        public GlyphInfo(Color color)
            : this()
        {
            this.color = color;
        }
    }
}
