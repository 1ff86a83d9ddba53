namespace OblaLio.Api.V23
{
    /// <summary>
    /// Callout for a dimension in annotation text.
    /// </summary>
    public class DimensionCallout : Callout
    {
        private readonly IDimension subject;

        internal DimensionCallout(
            IDimension subject,
            TextEditor editor,
            Annotations.IRegularTextRun textRun,
            bool startOfLine)
            : base(editor, textRun, startOfLine)
        {
            this.subject = subject;
        }
    }
}
