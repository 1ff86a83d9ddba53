/*
 * Exposes a geometric tolerance as a callout with up to two feature control frames, each built
 * anew on every get from a subject entry and the stored units.
 */
namespace OblaLio.Api.V19
{
    using OblaLio.Numeric;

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

        public bool IsComposite => this.subject.CompositeFrame;

        public FeatureControlFrame FrameA => new FeatureControlFrame(this.subject[0], this.units);
        /// <summary>
        /// Null unless the subject holds at least two entries; entries past the second are not
        /// exposed.
        /// </summary>
        public FeatureControlFrame FrameB => this.subject.Count <= 1 ? null : new FeatureControlFrame(this.subject[1], this.units);
    }
}
