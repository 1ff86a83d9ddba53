/*
 * Exposes the font names held in OblaLio.Fonts.FontHelper and builds a Font in the ISO face.
 */
using System.Drawing;

using OblaLio.Fonts;

namespace OblaLio
{
    public static class FontHelper
    {
        public static string IsoFontName { get { return Fonts.FontHelper.IsoFontName; } }
        public static string AsmeFontName { get { return Fonts.FontHelper.AsmeFontName; } }

        public static Font GetIsoFont(float emSize)
        {
            try
            {
                return new Font(IsoFontName, emSize);
            }
            catch
            {
                // Any exception while creating the ISO font falls back to the generic sans-serif
                // family at the same size.
                return new Font(FontFamily.GenericSansSerif.Name, emSize);
            }
        }
    }
}
