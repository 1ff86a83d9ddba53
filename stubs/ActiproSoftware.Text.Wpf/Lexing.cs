// Stand-in for the syntax editor suite's lexing: tokens of a snapshot and a reader that walks text and tokens.
// The stand-in splits text the way Python code reads (identifiers, numbers, strings, comments, dots, whitespace).
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Lexing
{
    public interface IToken
    {
        string Key { get; }
        int StartOffset { get; }
        int EndOffset { get; }
        int Length { get; }
        TextRange TextRange { get; }
    }

    internal sealed class Token : IToken
    {
        internal Token(string key, int startOffset, int endOffset)
        {
            Key = key;
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public string Key { get; }
        public int StartOffset { get; }
        public int EndOffset { get; }
        public int Length => EndOffset - StartOffset;
        public TextRange TextRange => new TextRange(StartOffset, EndOffset);
        public override string ToString() => $"{Key} {TextRange}";
    }

    internal static class Lexer
    {
        internal static IList<IToken> Tokenize(string text)
        {
            var tokens = new List<IToken>();
            var i = 0;
            while (i < text.Length)
            {
                var start = i;
                var c = text[i];
                string key;
                if (c == '\n') { i++; key = "LineTerminator"; }
                else if (c == ' ' || c == '\t') { while (i < text.Length && (text[i] == ' ' || text[i] == '\t')) i++; key = "Whitespace"; }
                else if (char.IsLetter(c) || c == '_') { while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++; key = "Identifier"; }
                else if (char.IsDigit(c)) { while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '.')) i++; key = "Number"; }
                else if (c == '#') { while (i < text.Length && text[i] != '\n') i++; key = "Comment"; }
                else if (c == '"' || c == '\'')
                {
                    i++;
                    while (i < text.Length && text[i] != c && text[i] != '\n') i += text[i] == '\\' ? 2 : 1;
                    i = Math.Min(text.Length, i + 1);
                    key = "String";
                }
                else if (c == '.') { i++; key = "Dot"; }
                else { i++; key = "Punctuation"; }
                tokens.Add(new Token(key, start, i));
            }
            return tokens;
        }
    }
}

namespace ActiproSoftware.Text
{
    public interface ITextSnapshotReader
    {
        ITextSnapshot Snapshot { get; }
        int Offset { get; set; }
        IToken Token { get; }
        bool IsAtSnapshotEnd { get; }
        string ReadText(int length);
        char ReadCharacter();
        IToken ReadToken();
        bool GoToPreviousToken();
        bool GoToNextToken();
    }

    /// <summary>Reads a snapshot from an offset; the current token is the one that holds the offset.</summary>
    internal sealed class TextSnapshotReader : ITextSnapshotReader
    {
        private readonly IList<IToken> _tokens;
        private int _offset;

        internal TextSnapshotReader(ITextSnapshot snapshot, int offset)
        {
            Snapshot = snapshot;
            _tokens = Lexer.Tokenize(snapshot.Text);
            Offset = offset;
        }

        public ITextSnapshot Snapshot { get; }

        public int Offset
        {
            get => _offset;
            set => _offset = Math.Max(0, Math.Min(value, Snapshot.Length));
        }

        public bool IsAtSnapshotEnd => Offset >= Snapshot.Length;

        public IToken Token => TokenIndex() is int i && i >= 0 ? _tokens[i] : null;

        public string ReadText(int length)
        {
            length = Math.Max(0, Math.Min(length, Snapshot.Length - Offset));
            var text = Snapshot.Text.Substring(Offset, length);
            Offset += length;
            return text;
        }

        public char ReadCharacter() => IsAtSnapshotEnd ? '\0' : ReadText(1)[0];

        public IToken ReadToken()
        {
            var token = Token;
            if (token != null) Offset = token.EndOffset;
            return token;
        }

        public bool GoToPreviousToken()
        {
            var i = TokenIndex();
            if (i < 0) i = _tokens.Count;
            if (i <= 0) return false;
            Offset = _tokens[i - 1].StartOffset;
            return true;
        }

        public bool GoToNextToken()
        {
            var i = TokenIndex();
            if (i < 0 || i + 1 >= _tokens.Count) return false;
            Offset = _tokens[i + 1].StartOffset;
            return true;
        }

        private int TokenIndex()
        {
            for (var i = 0; i < _tokens.Count; i++)
                if (_tokens[i].StartOffset <= Offset && Offset < _tokens[i].EndOffset)
                    return i;
            return -1;
        }
    }
}
