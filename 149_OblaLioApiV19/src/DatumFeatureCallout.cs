/*
 * Exposes a datum symbol presentation as a callout; Symbol reads the presentation's
 * DatumIdentifier on every get and stores no copy.
 */
namespace OblaLio.Api.V19
{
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

        public string Symbol => this.subject.DatumIdentifier;
    }
}
