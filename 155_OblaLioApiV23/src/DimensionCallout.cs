namespace OblaLio.Api.V23
{
    /// <summary>
    /// Callout for a dimension in annotation text.
    /// </summary>
    public class DimensionCallout : Callout
    {
        private readonly OblaLio.IDimension subject;

        internal DimensionCallout(
            OblaLio.IDimension subject,
            TextEditor editor,
            Annotations.IRegularTextRun textRun,
            bool startOfLine)
            : base(editor, textRun, startOfLine)
        {
            this.subject = subject;
        }
    }
}
