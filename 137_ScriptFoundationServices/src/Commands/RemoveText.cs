using ScriptFoundation.Source;

namespace ScriptFoundation.Commands
{
    /// <summary>
    /// Takes out the text of a span; a NullSpan means the current selection.
    /// </summary>
    public class RemoveText : ITextChange
    {
        public RemoveText(ISourceSpan span)
        {
            Span = span;
        }

        public ISourceSpan Span { get; }
    }
}
