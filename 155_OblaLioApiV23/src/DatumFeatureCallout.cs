namespace OblaLio.Api.V23
{
    /// <summary>
    /// Callout for a datum feature symbol in annotation text.
    /// </summary>
    public class DatumFeatureCallout : Callout
    {
        private readonly IDatumSymbolPresentation subject;

        internal DatumFeatureCallout(
            IDatumSymbolPresentation subject,
            TextEditor editor,
            Annotations.IRegularTextRun textRun,
            bool startOfLine)
            : base(editor, textRun, startOfLine)
        {
            this.subject = subject;
        }
    }
}
