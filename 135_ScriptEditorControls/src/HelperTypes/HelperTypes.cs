/*
 * Converts between the SyntaxEditor's text types and the scripting framework's source locations
 * and spans, and adapts snippets and insertion kinds to their Actipro equivalents. LocationHelper
 * maps zero-based editor line and character positions to one-based SourceLocations and back. It
 * orders a selection's ends so that spans and start/end locations come out in document order
 * whichever way the selection was made. It also finds the word around an offset, trimmed of
 * punctuation. SnippetHelper builds Actipro snippets and declarations from scripting ones, keeping
 * each original in Tag, and TextChangeTypeConverter maps insertion kinds to text change types.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Languages.Python;
using ActiproSoftware.Text.Languages.Python.Implementation;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ScriptingContext.Snippets;
using ScriptEditorControls.ActiproExtensions.Providers;
using ScriptFoundation.Commands;
using ScriptFoundation.Source;

namespace ScriptEditorControls.HelperTypes
{
    public static class LocationHelper
    {
        /// <summary>
        ///     Rectifies MIXXD (Max, Min issues) return Melmedex Location of Selection's EndPosition
        ///     Transforms selection end position to SourceLocation in Melmedex Location form
        /// </summary>
        /// <param name="selection">Editor view selection offers different methods to let you query, change and anchor selection</param>
        /// <returns>Melmedex Location of Selection's EndPosition</returns>
        public static ISourceLocation GetMelmedexEndLocation(this IEditorViewSelection selection)
        {
            // A null selection makes both ends NullLocation, and the result is then a NullLocation
            // too.
            ISourceLocation endLocation = selection?.EndPosition.GetMelmedexLocation() ?? new NullLocation();
            ISourceLocation startLocation = selection?.StartPosition.GetMelmedexLocation() ?? new NullLocation();
            ISourceLocation retLocation = startLocation;
            // Whichever end compares greater is returned, so the result is the later position even
            // when the selection runs backwards.
            if (startLocation.CompareTo(endLocation) < 0)
                retLocation = endLocation;
            if (retLocation is NullLocation)
                return new NullLocation();
            return retLocation;
        }

        public static ISourceLocation GetMelmedexLocation(this TextPosition position)
        {
            return new SourceLocation(position.Line + 1, position.Character + 1);
        }

        public static ISourceSpan GetMelmedexSpan(this IEditorViewSelection selection)
        {
            if (selection == null)
                return new NullSpan();
            ISourceLocation start = selection.StartPosition.GetMelmedexLocation();
            ISourceLocation end = selection.EndPosition.GetMelmedexLocation();
            // Ends are swapped when needed so that Start never compares after End. For example, a
            // backward selection from (1, 9) to (1, 2) becomes the span (1, 2) to (1, 9).
            if (start.CompareTo(end) <= 0)
                return new SourceSpan(start, end);
            return new SourceSpan(end, start);
        }

        public static ISourceSpan GetMelmedexSpan(this TextPositionRange posRange)
        {
            ISourceLocation start = posRange.StartPosition.GetMelmedexLocation();
            ISourceLocation end = posRange.EndPosition.GetMelmedexLocation();
            if (start.CompareTo(end) <= 0)
                return new SourceSpan(start, end);
            return new SourceSpan(end, start);
        }

        public static ISourceSpan GetMelmedexSpan(this TextPositionRange posRange, TextRange textRange)
        {
            ISourceLocation start = posRange.StartPosition.GetMelmedexLocation();
            ISourceLocation end = posRange.EndPosition.GetMelmedexLocation();
            if (start.CompareTo(end) <= 0)
                return new SourceSpan(start, end);
            return new SourceSpan(end, start);
        }

        /// <summary>
        ///     Rectifies MIXXD (Max, Min issues) return Melmedex Location of Selection's StartPosition
        ///     Transforms selection start position to SourceLocation in Melmedex Location form
        /// </summary>
        /// <param name="selection">Editor view selection offers different methods to let you query, change and anchor selection</param>
        /// <returns>Melmedex Location of Selection's StartPosition</returns>
        public static ISourceLocation GetMelmedexStartLocation(this IEditorViewSelection selection)
        {
            ISourceLocation endLocation = selection?.EndPosition.GetMelmedexLocation() ?? new NullLocation();
            ISourceLocation startLocation = selection?.StartPosition.GetMelmedexLocation() ?? new NullLocation();
            ISourceLocation retLocation = startLocation;
            // Mirror of GetMelmedexEndLocation: whichever end compares smaller is returned, so the
            // result is the earlier position.
            if (startLocation.CompareTo(endLocation) > 0)
                retLocation = endLocation;
            if (retLocation is NullLocation)
                return new NullLocation();
            return retLocation;
        }

        /// <summary>
        /// Returns the word at or before endOffset with its range in the LF-terminated snapshot
        /// text. The range starts from the snapshot's word range and is then trimmed of leading and
        /// trailing non-word characters. The result is an empty word when nothing is left after
        /// trimming, and null when the text cannot be read or the range ends up reversed.
        /// </summary>
        public static Tuple<string, TextRange> GetCurrentWord(ITextSnapshot snapshot, int endOffset,
            bool isMember)
        {
            // When the offset is on a closing parenthesis, it moves back one so that the word
            // before the ")" is looked up instead.
            if (snapshot.GetWordText(endOffset) == ")")
                endOffset--;
            TextRange wordTextRange = snapshot.GetWordTextRange(endOffset);
            int startOffset = wordTextRange.StartOffset;
            int endOffset2 = wordTextRange.EndOffset;
            string text;
            // The text is read with LF terminators, so offsets below are clamped to its length
            // before Substring is called.
            if ((text = snapshot.GetText(LineTerminator.Newline)) == null)
                return null;
            if (isMember)
            {
                // For member lookups, the range is replaced by the word two characters before
                // endOffset, clamped at 0.
                TextRange textRange = snapshot.GetWordTextRange(Math.Max(endOffset - 2, 0));
                startOffset = textRange.StartOffset;
                endOffset2 = textRange.EndOffset;
            }

            startOffset = Math.Min(text.Length, startOffset);
            endOffset2 = Math.Min(text.Length, endOffset2);
            // An empty range returns an empty word, but still carries the clamped offsets.
            if (startOffset == endOffset2)
                return new Tuple<string, TextRange>(string.Empty, new TextRange(startOffset, endOffset2));
            string word = text.Substring(startOffset, endOffset2 - startOffset);
            // Leading punctuation is cut off and the start moves right by its length. For example,
            // "(foo" at 10..14 becomes "foo" at 11..14.
            Match match = Regex.Match(word, "^\\W+");
            if (match.Success)
            {
                word = word.Substring(match.Value.Length);
                startOffset += match.Value.Length;
            }

            // Trailing punctuation is cut the same way from the end. For example, "foo)" at 10..14
            // becomes "foo" at 10..13.
            match = Regex.Match(word, "\\W+$");
            if (match.Success)
            {
                word = word.Substring(0, word.Length - match.Value.Length);
                endOffset2 -= match.Value.Length;
            }

            // A word made only of punctuation ends up empty here. For example, "()" at 5..7 loses
            // both characters to the leading match, so the start moves to 7 and equals the end.
            if (startOffset == endOffset2)
                return new Tuple<string, TextRange>(string.Empty, new TextRange(startOffset, endOffset2));
            if (startOffset > endOffset2)
                return null;
            return new Tuple<string, TextRange>(word, new TextRange(startOffset, endOffset2));
        }

        public static int GetOffset(this ISourceLocation location, IEditorView view)
        {
            // The location is made zero-based first and then turned into a character offset by the
            // view.
            TextPosition textPosition = location.GetTextPosition();
            return view.PositionToOffset(textPosition);
        }

        public static TextPosition GetTextPosition(this ISourceLocation location)
        {
            // NullLocation maps to TextPosition.Empty instead of subtracting one from its line and
            // offset.
            if (location is NullLocation)
                return TextPosition.Empty;
            // Inverse of GetMelmedexLocation: line 1, offset 5 becomes editor line 0, character 4.
            return new TextPosition(location.Line - 1, location.LineOffset - 1);
        }

        public static TextRange GetTextRange(this ISourceSpan span, IEditorView view)
        {
            // NullSpan maps to TextRange.Deleted. Any other span is converted end by end through
            // the view, keeping the order it already has.
            if (span is NullSpan)
                return TextRange.Deleted;
            return new TextRange(
                view.PositionToOffset(span.Start.GetTextPosition()),
                view.PositionToOffset(span.End.GetTextPosition())
            );
        }
    }

    public static class SnippetHelper
    {
        /// <summary>
        /// Builds an Actipro snippet whose Description comes from the scripting snippet's ToolTip.
        /// The scripting snippet is stored in Tag so that it can be recovered from the editor's
        /// snippet.
        /// </summary>
        public static ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICodeSnippet GetInternal(
            this ScriptingContext.Snippets.ICodeSnippet snippet)
        {
            CodeSnippet result = new CodeSnippet
            {
                Title = snippet.Title,
                CodeLanguage = snippet.Language,
                CodeText = snippet.CodeText,
                Description = snippet.ToolTip,
                Tag = snippet
            };
            foreach (ISnippetDeclaration declaration1 in snippet.Declarations)
            {
                ISnippetDeclaration declaration = declaration1;
                // Null declarations are skipped, and nothing is added when the snippet has no
                // Declarations collection.
                if (declaration != null)
                    result.Declarations?.Add(declaration.GetInternal());
            }

            return result;
        }


        public static ICodeSnippetDeclaration GetInternal(this ISnippetDeclaration declaration)
        {
            // Default becomes DefaultText, and the scripting declaration is kept in Tag, as the
            // snippet conversion does.
            CustomSnippetDeclaration snippetDeclaration = new CustomSnippetDeclaration
            {
                DefaultText = declaration.Default,
                Id = declaration.Id,
                ToolTip = declaration.ToolTip,
                Tag = declaration
            };
            return snippetDeclaration;
        }
    }

    public static class TextChangeTypeConverter
    {
        public static ITextChangeType GetInternal(this InsertTextType type)
        {
            // Plain insertion maps to Typing, Snippet to AutoComplete, Completion to Custom and
            // SmartTag to Record.Instance. Any other value throws ArgumentOutOfRangeException.
            switch (type)
            {
                case InsertTextType.None:
                    return TextChangeTypes.Typing;
                case InsertTextType.Snippet:
                    return TextChangeTypes.AutoComplete;
                case InsertTextType.Completion:
                    return TextChangeTypes.Custom;
                case InsertTextType.SmartTag:
                    return Record.Instance;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
