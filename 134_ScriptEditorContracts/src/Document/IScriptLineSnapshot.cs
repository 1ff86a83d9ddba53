/*
 * A get-only view of one script line: its text, length, indent amount and the source span it
 * covers.
 */
using ScriptFoundation.Source;

namespace ScriptEditorContracts.Document
{
    public interface IScriptLineSnapshot
    {
        int IndentAmount { get; }
        int Length { get; }
        string Text { get; }
        ISourceSpan TextRange { get; }
    }
}
