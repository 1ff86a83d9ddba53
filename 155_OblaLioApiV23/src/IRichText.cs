using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// Editable formatted text. Each formatter has an overload for the whole text and one for a
    /// range.
    /// </summary>
    public interface IRichText {
        /// <summary>
        /// The index just past the last character; inserting there adds text at the end.
        /// </summary>
        int EndIndex { get; }
        HorizontalAlignment HorizontalAlignment { get; set; }

        void DeleteText(int index, int length);
        void InsertText(int index, string text);
        /// <summary>
        /// Replaces length characters from index with the given text; the single-argument overload
        /// replaces all of it.
        /// </summary>
        void ReplaceText(int index, int length, string text);
        void ReplaceText(string text);

        void SetFontName(string fontName);
        void SetFontName(string fontName, int index, int length);

        void SetFontSize(double fontSize);
        void SetFontSize(double fontSize, int index, int length);

        void SetBold(bool bold);
        void SetBold(bool bold, int index, int length);

        void SetItalic(bool italic);
        void SetItalic(bool italic, int index, int length);

        void SetUnderline(bool underline);
        void SetUnderline(bool underline, int index, int length);

        void SetStrikethrough(bool strikethrough);
        void SetStrikethrough(bool strikethrough, int index, int length);

        void SetCharacterSpacing(double spacing);
        void SetCharacterSpacing(double spacing, int index, int length);
    }
}
