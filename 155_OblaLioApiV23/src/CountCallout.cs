namespace OblaLio.Api.V23
{
    /// <summary>
    /// Callout for a pattern-count reference embedded in annotation text.
    /// </summary>
    public class CountCallout : Callout
    {
        readonly PatternCountTextReference subject;

        internal CountCallout(
            PatternCountTextReference subject,
            TextEditor editor,
            Annotations.IRegularTextRun textRun,
            bool startOfLine)
            : base(editor, textRun, startOfLine)
        {
            this.subject = subject;
        }
    }
}
