using System.Collections.Generic;

namespace OblaLio.Fonts
{
    /// <summary>
    /// Public entry point for building glyphs outside the font cache.
    /// </summary>
    public static class GlyphFactory
    {
        /// <summary>
        /// Builds a single-character glyph from line-only contours suitable for displaying the unicode QR (or other barcode) font. Each
        /// contour is a list of (x,y) pairs, suitable for IRenderTester2.MoveTo and IRenderTester2.LineTo calls. The first contour
        /// has its y==0 vertex at the baseline, and is, therefore, at the bottom of the glyph. Subsequent contours will draw only the
        /// parts of the glyph above the baseline.
        /// </summary>
        public static IGlyph MakeBarcodeGlyph(ICollection<ICollection<double>> contours)
        {
            // Passes the contours unchanged to the cache's glyph builder.
            return FontCache.Glyph.MakeBarcodeGlyph(contours);
        }
    }
}
