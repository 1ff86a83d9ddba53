using System.Collections.Generic;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Represents properties of a paragraph.
    /// </summary>
    public interface IParagraphProperties
    {
        /// <summary>
        /// Gets or sets the paragraph's exact line spacing for fixed spacing between lines.
        /// </summary>
        double? LineSpace { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's line spacing scale factor.
        /// This allows for fixed spacing when multiple factors are set as opposed to limiting the line spacing to a single height.
        /// </summary>
        double? LineSpacingScaleFactor { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's exact space before the paragraph.
        /// </summary>
        double? SpaceBefore { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's exact space after the paragraph.
        /// </summary>
        double? SpaceAfter { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's exact default tab size.
        /// </summary>
        double? DefaultTabSize { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's exact tab stops settings.
        /// </summary>
        IList<double> TextTabStopList { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's text properties.
        /// </summary>
        ITextRunProperties TextProperties { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's exact left margin.
        /// </summary>
        double? LeftMargin { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's exact right margin.
        /// </summary>
        double? RightMargin { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's indentation level.
        /// </summary>
        int? TextIndentLevel { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's indentation size.
        /// </summary>
        double? Indent { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's text alignment.
        /// </summary>
        TextAlignType? TextAlign { get; set; }
        /// <summary>
        /// Gets or sets the paragraph's text flow - if its true - right to left otherwise left to right.
        /// </summary>
        bool? RightToLeft { get; set; }
        /// <summary>
        /// Sets the IParagraphProperties with a given IParagraphProperties object.
        /// </summary>
        /// <param name="paragraphProperties">The IParagraphProperties to set.</param>
        void SetParagraphProperties(IParagraphProperties paragraphProperties);
        /// <summary>
        /// Sets the IParagraphProperties with a given ITextParagraphProperties object.
        /// </summary>
        /// <param name="paragraphProperties">The ITextParagraphProperties to set.</param>
        void SetParagraphProperties(ITextParagraphProperties paragraphProperties);

    }
}
