/*
 * Presents a pattern-count text reference as a callout whose Count comes from that reference.
 */
namespace OblaLio.Api.V19
{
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

        /// <summary>
        /// A failed TryGetCount reads as 0, the same as a real count of zero.
        /// </summary>
        public int Count => (this.subject.TryGetCount(out int count)) ? count : 0;
    }
}
