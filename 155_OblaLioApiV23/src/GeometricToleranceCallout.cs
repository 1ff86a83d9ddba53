namespace OblaLio.Api.V23
{
    using OblaLio.Numeric;

    /// <summary>
    /// Callout for a geometric tolerance. The units are kept for the tolerance's feature control
    /// frames.
    /// </summary>
    public class GeometricToleranceCallout : Callout
    {
        private readonly IGeometricTolerancePresentation subject;
        private readonly IUnits units;

        internal GeometricToleranceCallout(
            IGeometricTolerancePresentation subject,
            TextEditor editor,
            Annotations.IRegularTextRun textRun,
            bool startOfLine,
            IUnits units)
            : base(editor, textRun, startOfLine)
        {
            this.subject = subject;
            this.units = units;
        }
    }
}
