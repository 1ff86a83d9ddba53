using System;

namespace ScriptFoundation.Source
{
    /// <summary>
    /// The stretch of a script from Start to End. Spans order by start, then by end.
    /// </summary>
    public interface ISourceSpan : IComparable<ISourceSpan>
    {
        ISourceLocation Start { get; }

        ISourceLocation End { get; }

        /// <summary>
        /// The smallest span that covers this span and the other.
        /// </summary>
        ISourceSpan Union(ISourceSpan other);

        /// <summary>
        /// True when the location lies from Start to End, both ends included.
        /// </summary>
        bool Contains(ISourceLocation location);

        /// <summary>
        /// True when the two spans share at least one location (touching ends count).
        /// </summary>
        bool Intersects(ISourceSpan other);

        /// <summary>
        /// True when the other span covers this one.
        /// </summary>
        bool IsSubsetOf(ISourceSpan other);

        /// <summary>
        /// The same span moved down by the given number of lines.
        /// </summary>
        ISourceSpan Offset(int lines);

        /// <summary>
        /// The text of the span, cut out of the script's lines.
        /// </summary>
        string GetText(string[] source);
    }
}
