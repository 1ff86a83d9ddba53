// Stand-in for the Windows Forms syntax editor's document: text, lines, positions, tokens, edits (raising the
// editor's pre-change and change events), search, span indicator layers and the document's language.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;

namespace ActiproSoftware.SyntaxEditor
{
    public enum DocumentModificationType
    {
        Default,
        Change,
        Delete,
        BackDelete,
        OverTyping,
        Typing,
        Paste
    }

    /// <summary>A range of offsets.</summary>
    public struct TextRange : IEquatable<TextRange>
    {
        public TextRange(int offset) : this(offset, offset) { }

        public TextRange(int startOffset, int endOffset)
        {
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public int StartOffset { get; }
        public int EndOffset { get; }
        public int FirstOffset => Math.Min(StartOffset, EndOffset);
        public int LastOffset => Math.Max(StartOffset, EndOffset);
        public int Length => LastOffset - FirstOffset;

        public bool OverlapsWith(TextRange other) => FirstOffset < other.LastOffset && other.FirstOffset < LastOffset;
        public bool IntersectsWith(TextRange other) => FirstOffset <= other.LastOffset && other.FirstOffset <= LastOffset;
        public bool Contains(int offset) => offset >= FirstOffset && offset < LastOffset;

        public bool Equals(TextRange other) => StartOffset == other.StartOffset && EndOffset == other.EndOffset;
        public override bool Equals(object obj) => obj is TextRange r && Equals(r);
        public override int GetHashCode() => StartOffset * 397 ^ EndOffset;
        public override string ToString() => $"{StartOffset}-{EndOffset}";
    }

    /// <summary>A zero-based line and character.</summary>
    public struct DocumentPosition
    {
        public DocumentPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        public int Line { get; }
        public int Character { get; }
    }

    public struct DocumentPositionRange
    {
        public DocumentPositionRange(DocumentPosition startPosition, DocumentPosition endPosition)
        {
            StartPosition = startPosition;
            EndPosition = endPosition;
        }

        public DocumentPosition StartPosition { get; }
        public DocumentPosition EndPosition { get; }
    }

    public class DocumentLine
    {
        private readonly Document _document;

        internal DocumentLine(Document document, int index, int startOffset, int length)
        {
            _document = document;
            Index = index;
            StartOffset = startOffset;
            Length = length;
        }

        public int Index { get; }
        public int StartOffset { get; }
        public int Length { get; }
        public int EndOffset => StartOffset + Length;
        public TextRange TextRange => new TextRange(StartOffset, EndOffset);
        public string Text => _document.Text.Substring(StartOffset, Length);
        public bool IsLineStart(int offset) => offset == StartOffset;
        public bool IsLineEnd(int offset) => offset == EndOffset;
    }

    public class DocumentLineCollection : IEnumerable
    {
        private readonly List<DocumentLine> _lines;

        internal DocumentLineCollection(List<DocumentLine> lines)
        {
            _lines = lines;
        }

        public int Count => _lines.Count;
        public DocumentLine this[int index] => _lines[index];
        public IEnumerator GetEnumerator() => _lines.GetEnumerator();
    }

    /// <summary>What one edit did: DeletedText at StartOffset became InsertedText.</summary>
    public class DocumentModification
    {
        internal DocumentModification(DocumentModificationType type, int startOffset, string deletedText, string insertedText)
        {
            Type = type;
            StartOffset = startOffset;
            DeletedText = deletedText;
            InsertedText = insertedText;
        }

        public DocumentModificationType Type { get; }
        public int StartOffset { get; }
        public string DeletedText { get; }
        public string InsertedText { get; }
    }

    public class DocumentModificationEventArgs : EventArgs
    {
        public DocumentModificationEventArgs(DocumentModification modification, bool isProgrammaticTextReplacement)
        {
            Modification = modification;
            IsProgrammaticTextReplacement = isProgrammaticTextReplacement;
        }

        public DocumentModification Modification { get; }
        public bool IsProgrammaticTextReplacement { get; }
        public bool Cancel { get; set; }
    }

    public interface IToken
    {
        string Key { get; }
        TextRange TextRange { get; }
        int StartOffset { get; }
        int EndOffset { get; }
        string AutoCaseCorrectText { get; }
        HighlightingStyle HighlightingStyle { get; }
    }

    internal sealed class Token : IToken
    {
        internal Token(string key, int start, int end, string text, HighlightingStyle style)
        {
            Key = key;
            TextRange = new TextRange(start, end);
            AutoCaseCorrectText = text;
            HighlightingStyle = style;
        }

        public string Key { get; }
        public TextRange TextRange { get; }
        public int StartOffset => TextRange.StartOffset;
        public int EndOffset => TextRange.EndOffset;
        public string AutoCaseCorrectText { get; }
        public HighlightingStyle HighlightingStyle { get; }
    }

    public class HighlightingStyle
    {
        public HighlightingStyle(string key, string name, Color foreColor, Color backColor)
        {
            Key = key;
            Name = name;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public string Key { get; }
        public string Name { get; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }

    public enum FindReplaceSearchType
    {
        Normal,
        RegularExpression,
        Wildcard
    }

    public class FindReplaceOptions
    {
        public string FindText { get; set; } = string.Empty;
        public string ReplaceText { get; set; } = string.Empty;
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public FindReplaceSearchType SearchType { get; set; }
    }

    public class FindReplaceResult
    {
        internal FindReplaceResult(int startOffset, int length, string text)
        {
            StartOffset = startOffset;
            Length = length;
            Text = text;
        }

        public string Text { get; }

        public int StartOffset { get; }
        public int Length { get; }
        public int EndOffset => StartOffset + Length;
        public TextRange TextRange => new TextRange(StartOffset, EndOffset);
    }

    public class FindReplaceResultSet : IEnumerable
    {
        private readonly List<FindReplaceResult> _results;

        internal FindReplaceResultSet(List<FindReplaceResult> results)
        {
            _results = results;
        }

        public int Count => _results.Count;
        public FindReplaceResult this[int index] => _results[index];
        public IEnumerator GetEnumerator() => _results.GetEnumerator();
    }

    /// <summary>Searches a document's text.</summary>
    public class FindReplace
    {
        private readonly Document _document;

        internal FindReplace(Document document)
        {
            _document = document;
        }

        public FindReplaceResultSet FindAll(FindReplaceOptions options)
        {
            var pattern = options.SearchType == FindReplaceSearchType.RegularExpression ? options.FindText
                : options.SearchType == FindReplaceSearchType.Wildcard ? Regex.Escape(options.FindText).Replace(@"\*", ".*").Replace(@"\?", ".")
                : Regex.Escape(options.FindText);
            if (options.MatchWholeWord) pattern = @"\b" + pattern + @"\b";
            var regex = new Regex(pattern, options.MatchCase ? RegexOptions.Multiline : RegexOptions.Multiline | RegexOptions.IgnoreCase);
            return new FindReplaceResultSet(regex.Matches(_document.Text).Cast<Match>().Where(m => m.Length > 0)
                .Select(m => new FindReplaceResult(m.Index, m.Length, m.Value)).ToList());
        }
    }

    public class Document
    {
        private string _text = string.Empty;
        private DocumentLineCollection _lines;
        private SyntaxLanguage _language = new DynamicOutliningSyntaxLanguage();

        public Document()
        {
            SpanIndicatorLayers = new SpanIndicatorLayerCollection();
            FindReplace = new FindReplace(this);
        }

        internal SyntaxEditor Editor { get; set; }
        public bool Multiline { get; set; } = true;
        public bool AutoConvertTabsToSpaces { get; set; }
        public int TabSize { get; set; } = 4;
        public SpanIndicatorLayerCollection SpanIndicatorLayers { get; }
        public FindReplace FindReplace { get; }
        public int Length => _text.Length;

        public SyntaxLanguage Language
        {
            get => _language;
            set => _language = value ?? new DynamicOutliningSyntaxLanguage();
        }

        public string Text
        {
            get => _text;
            set => Apply(DocumentModificationType.Default, 0, _text.Length, value, true);
        }

        public DocumentLineCollection Lines
        {
            get
            {
                if (_lines != null) return _lines;
                var lines = new List<DocumentLine>();
                var start = 0;
                for (var i = 0; i <= _text.Length; i++)
                {
                    if (i < _text.Length && _text[i] != '\n') continue;
                    lines.Add(new DocumentLine(this, lines.Count, start, i - start));
                    start = i + 1;
                }
                return _lines = new DocumentLineCollection(lines);
            }
        }

        /// <summary>The tokens of the text, words of the language's lexical pattern groups keyed by their group.</summary>
        public IEnumerable<IToken> Tokens => Language.Tokenize(_text);

        public bool InsertText(DocumentModificationType type, int offset, string text) => Apply(type, offset, offset, text, false);

        public bool AppendText(string text) => Apply(DocumentModificationType.Default, _text.Length, _text.Length, text, false);

        public bool DeleteText(DocumentModificationType type, int offset, int length) => Apply(type, offset, offset + length, string.Empty, false);

        public bool DeleteText(DocumentModificationType type, TextRange textRange) => Apply(type, textRange.FirstOffset, textRange.LastOffset, string.Empty, false);

        public bool ReplaceText(DocumentModificationType type, TextRange textRange, string text) => Apply(type, textRange.FirstOffset, textRange.LastOffset, text, false);

        public DocumentPosition OffsetToPosition(int offset)
        {
            offset = Math.Max(0, Math.Min(offset, _text.Length));
            var line = Lines.Cast<DocumentLine>().Last(l => l.StartOffset <= offset);
            return new DocumentPosition(line.Index, offset - line.StartOffset);
        }

        public int PositionToOffset(DocumentPosition position)
        {
            if (position.Line >= Lines.Count) return _text.Length;
            var line = Lines[Math.Max(0, position.Line)];
            return line.StartOffset + Math.Max(0, Math.Min(position.Character, line.Length));
        }

        /// <summary>The run of word characters at the offset; any other character stands alone.</summary>
        public string GetWordText(int offset)
        {
            if (_text.Length == 0) return string.Empty;
            offset = Math.Max(0, Math.Min(offset, _text.Length - 1));
            if (!IsWord(_text[offset])) return _text[offset].ToString();
            int start = offset, end = offset + 1;
            while (start > 0 && IsWord(_text[start - 1])) start--;
            while (end < _text.Length && IsWord(_text[end])) end++;
            return _text.Substring(start, end - start);
        }

        public string GetTokenText(IToken token) =>
            token == null ? string.Empty : _text.Substring(token.TextRange.FirstOffset, Math.Min(token.TextRange.Length, _text.Length - token.TextRange.FirstOffset));

        /// <summary>Loads a dynamic language from an XML definition: its lexical states and their pattern groups.</summary>
        public void LoadLanguageFromXml(string path, int encryptionKey)
        {
            var language = new DynamicOutliningSyntaxLanguage();
            foreach (var state in XDocument.Load(path).Descendants().Where(e => e.Name.LocalName == "State" || e.Name.LocalName == "LexicalState"))
            {
                var lexicalState = new DynamicLexicalState((string)state.Attribute("Key") ?? "DefaultState");
                foreach (var group in state.Descendants().Where(e => e.Name.LocalName == "PatternGroup" || e.Name.LocalName == "LexicalPatternGroup"))
                {
                    var patternGroup = new LexicalPatternGroup((string)group.Attribute("TokenKey") ?? (string)group.Attribute("Key"));
                    foreach (var pattern in group.Descendants().Where(e => e.Name.LocalName == "ExplicitPattern" || e.Name.LocalName == "LexicalPattern"))
                        patternGroup.Add(new LexicalPattern((string)pattern.Attribute("Value") ?? pattern.Value));
                    lexicalState.LexicalPatternGroups.Add(patternGroup);
                }
                language.LexicalStates.Add(lexicalState);
            }
            Language = language;
        }

        private static bool IsWord(char c) => char.IsLetterOrDigit(c) || c == '_';

        /// <summary>Replaces [start, end) with text, raising the editor's pre-change (cancelable) and change events.</summary>
        private bool Apply(DocumentModificationType type, int start, int end, string text, bool programmatic)
        {
            start = Math.Max(0, Math.Min(start, _text.Length));
            end = Math.Max(start, Math.Min(end, _text.Length));
            text = (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n');
            if (!Multiline) text = text.Replace("\n", string.Empty);
            if (AutoConvertTabsToSpaces) text = text.Replace("\t", new string(' ', TabSize));
            var modification = new DocumentModification(type, start, _text.Substring(start, end - start), text);
            var args = new DocumentModificationEventArgs(modification, programmatic);
            Editor?.RaiseDocumentPreTextChanging(args);
            if (args.Cancel) return false;
            _text = _text.Substring(0, start) + text + _text.Substring(end);
            _lines = null;
            SpanIndicatorLayers.Follow(modification);
            Editor?.RaiseDocumentTextChanged(args);
            return true;
        }
    }
}
