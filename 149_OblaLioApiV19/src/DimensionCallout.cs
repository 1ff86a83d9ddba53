/*
 * Exposes a dimension as a callout with its kind, value and tolerance, each read from the wrapped
 * dimension on every get.
 */
namespace OblaLio.Api.V19
{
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

        /// <summary>
        /// Checks run in order and the first match wins; a dimension matching none of the five
        /// interfaces is reported as Linear, the same as a real linear one.
        /// </summary>
        public DimensionType Type
        {
            get
            {
                if (this.subject is ILinearDimension)
                    return DimensionType.Linear;
                if (this.subject is IAngularDimension)
                    return DimensionType.Angular;
                if (this.subject is IDiameterDimension)
                    return DimensionType.Diametric;
                if (this.subject is IRadialDimension)
                    return DimensionType.Radial;
                if (this.subject is IArcLengthDimension)
                    return DimensionType.Arc;
                return DimensionType.Linear;
            }
        }

        public double Value => this.subject.Value;
        public double UpperTolerance => this.subject.Tolerance.Plus;
        public double LowerTolerance => this.subject.Tolerance.Minus;
        /// <summary>
        /// Converted by DimensionalToleranceStyleHelper, which turns unknown tolerance types into
        /// None.
        /// </summary>
        public ToleranceFormat ToleranceFormat => this.subject.Tolerance.Type.ToExternal();
    }
}
