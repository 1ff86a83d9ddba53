using OblaLio.Win32;

namespace OblaLio.Fonts
{
    /// <summary>
    /// Common super-class for different font implementations.
    /// </summary>
    public interface IFontAndStyle
    {
        /// <summary>
        /// Indexer to get a glyph for a given character.
        /// </summary>
        IGlyph this[char c] { get; }

        /// <summary>
        /// Ascent of fonts.
        /// </summary>
        double Ascent { get; }

        /// <summary>
        /// Descent of font. This number is positive if the font has descent, 0 if it has no descent.
        /// </summary>
        double Descent { get; }

        /// <summary>
        /// Line gap of font.
        /// @note: The inc_y in the individual Glyphs are usually this size + 1, since there is usually 1 pixel of decent in the font.
        /// </summary>
        double LineGap { get; }

        /// <summary>
        /// SubScript Size X
        /// </summary>
        double SubscriptSizeX { get; }

        /// <summary>
        /// SubScript Size Y
        /// </summary>
        double SubscriptSizeY { get; }

        /// <summary>
        /// SubScript Offset X
        /// </summary>
        double SubscriptOffsetX { get; }

        /// <summary>
        /// SubScript Offset Y
        /// </summary>
        double SubscriptOffsetY { get; }

        /// <summary>
        /// SuperScript Size X
        /// </summary>
        double SuperscriptSizeX { get; }

        /// <summary>
        /// SuperScript Size Y
        /// </summary>
        double SuperscriptSizeY { get; }

        /// <summary>
        /// SuperScript Offset X
        /// </summary>
        double SuperscriptOffsetX { get; }

        /// <summary>
        /// SuperScript Offset Y
        /// </summary>
        double SuperscriptOffsetY { get; }

        /// <summary>
        /// Strikeout line size as specified in the file; these numbers are 
        /// relative to the font size and must be scaled by the drawing size.
        /// </summary>
        double StrikeoutSize { get; }

        /// <summary>
        /// Strikout position, as specified in the file; these numbers are 
        /// relative to the font size and must be scaled by the drawing size.
        /// </summary>
        double StrikeoutPosition { get; }

        /// <summary>
        /// Underscore size as specified in the file; these numbers are 
        /// relative to the font size and must be scaled by the drawing size.
        /// </summary>
        double UnderscoreSize { get; }

        /// <summary>
        /// Underscore position as specified in the file; these numbers are 
        /// relative to the font size and must be scaled by the drawing size.
        /// </summary>
        double UnderscorePosition { get; }

        /// <summary>
        /// Tells the family of this particular font (including the stroke fonts).
        /// </summary>
        UnsafeNativeMethods.FontFamilies Family { get; }

        /// <summary>
        /// Tells if this font is a stroke font
        /// </summary>
        bool IsStrokeFont { get; }

        /// <summary>
        /// If this font has a stacked fraction, return it;
        /// otherwise return null;
        /// </summary>
        IFontAndStyle Stacked { get; }
    }
}
