using System;
using System.Text;

namespace ScriptFoundation.Source
{
    /// <summary>
    /// The stretch of a script between two locations, Start being the earlier. End is the place
    /// just after the last character, as the parser gives it.
    /// </summary>
    public class SourceSpan : ISourceSpan
    {
        public SourceSpan(ISourceLocation start, ISourceLocation end)
        {
            Start = start;
            End = end;
        }

        public ISourceLocation Start { get; }

        public ISourceLocation End { get; }

        /// <summary>
        /// From the earlier of the two starts to the later of the two ends; a null span adds
        /// nothing.
        /// </summary>
        public ISourceSpan Union(ISourceSpan other)
        {
            if (other == null || other is NullSpan) return this;
            var start = Start.CompareTo(other.Start) <= 0 ? Start : other.Start;
            var end = End.CompareTo(other.End) >= 0 ? End : other.End;
            return new SourceSpan(start, end);
        }

        public bool Contains(ISourceLocation location) =>
            location != null && !(location is NullLocation) &&
            Start.CompareTo(location) <= 0 && End.CompareTo(location) >= 0;

        public bool Intersects(ISourceSpan other) =>
            other != null && !(other is NullSpan) &&
            Start.CompareTo(other.End) <= 0 && other.Start.CompareTo(End) <= 0;

        public bool IsSubsetOf(ISourceSpan other) =>
            other != null && !(other is NullSpan) &&
            other.Start.CompareTo(Start) <= 0 && other.End.CompareTo(End) >= 0;

        public ISourceSpan Offset(int lines) => new SourceSpan(Start.Offset(lines), End.Offset(lines));

        /// <summary>
        /// The lines from Start to End (1-based lines and offsets, End excluded), joined by new
        /// lines; parts outside the script are left out.
        /// </summary>
        public string GetText(string[] source)
        {
            if (source == null) return string.Empty;
            var builder = new StringBuilder();
            for (var line = Math.Max(Start.Line, 1); line <= End.Line && line <= source.Length; line++)
            {
                var text = source[line - 1] ?? string.Empty;
                var from = line == Start.Line ? Math.Min(Math.Max(Start.LineOffset - 1, 0), text.Length) : 0;
                var to = line == End.Line ? Math.Min(Math.Max(End.LineOffset - 1, from), text.Length) : text.Length;
                if (line > Start.Line) builder.Append(Environment.NewLine);
                builder.Append(text, from, to - from);
            }

            return builder.ToString();
        }

        /// <summary>
        /// By start, then by end.
        /// </summary>
        public int CompareTo(ISourceSpan other)
        {
            if (other == null) return 1;
            var byStart = Start.CompareTo(other.Start);
            return byStart != 0 ? byStart : End.CompareTo(other.End);
        }
    }
}
