/*
 * A read-only snapshot of a script document: its lines, file path, id, overall span, text
 * operations and change type, plus text retrieval for the whole snapshot or for one span. Per-line
 * lookups follow the .NET Try pattern, returning a bool with the result in an out value. Snapshots
 * can be ordered against each other through IComparable and tested for coming from the same
 * document with IsFromSameDoc.
 */
using ScriptFoundation.Source;
using System;
using System.Collections.Generic;

namespace ScriptEditorContracts.Document
{
    /// <summary>
    /// Contains a snapshot of the a (possible) source with some boxing for IDE usage.
    /// </summary>
    public interface IScriptSnapshot: IComparable<IScriptSnapshot>
    {

        IList<IScriptLineSnapshot> Lines { get; }
        string FilePath { get; }
        int Id { get; }
        int LineCount { get; }
        ISourceSpan Span { get; }
        IList<ITextOperation> TextOperations { get; }
        /// <summary>
        /// Returns a span and also reports, through the out flag, whether line numbering changed.
        /// </summary>
        ISourceSpan GetVersionChangeSpan(out bool lineNumberChanged);
        bool IsFromSameDoc(IScriptSnapshot other);
        bool TryGetLineOffset(int line, out int offset);
        bool TryGetLineText(int line, out string text);
        string ChangeType { get; }
        string GetText();
        string GetText(ISourceSpan span);
    }
}
