using System;

namespace ScriptFoundation.Source
{
    /// <summary>
    /// A place in a script: a 1-based line and a 1-based offset in that line. Locations order by
    /// line, then by offset.
    /// </summary>
    public interface ISourceLocation : IComparable<ISourceLocation>
    {
        int Line { get; }

        int LineOffset { get; }

        /// <summary>
        /// The same place moved down by the given number of lines.
        /// </summary>
        ISourceLocation Offset(int lines);
    }
}
