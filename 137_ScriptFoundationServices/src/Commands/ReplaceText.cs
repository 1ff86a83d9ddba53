using ScriptFoundation.Source;

namespace ScriptFoundation.Commands
{
    /// <summary>
    /// Puts text in place of the text of a span.
    /// </summary>
    public class ReplaceText : ITextChange
    {
        public ReplaceText(ISourceSpan span, string text)
        {
            Span = span;
            Text = text;
        }

        public ISourceSpan Span { get; }

        public string Text { get; }
    }
}
