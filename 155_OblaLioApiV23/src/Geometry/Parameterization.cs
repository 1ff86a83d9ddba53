using System;
using ScriptFoundation.Source;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// The form and bounds of a curve's (or one direction of a surface's) parameter; an open end
    /// has no bound.
    /// </summary>
    [Serializable]
    [ScriptIntellisenseUsage(UsageFilter.Public)]
    public struct Parameterization
    {
        private readonly ParamForm form;
        private readonly Bounds<double?> bounds;

        internal Parameterization(IParameterization param)
        {
            this.form = ParamFormHelper.ToExternal(param.Form);
            Bounds<double?> paramBounds = param.Bounds;
            this.bounds = new Bounds<double?>(paramBounds.Start, paramBounds.End);
        }

        /// <summary>
        /// A periodic parameter contains every value; otherwise the value must lie within the
        /// bounds, to within the double accuracy.
        /// </summary>
        internal bool ContainsParameter(double param)
        {
            if (this.form == ParamForm.Periodic)
                return true;
            double? start = this.bounds.Start;
            if (start.HasValue && param < start.Value - OblaLio.Geometry.Accuracy.DoubleAccuracy)
                return false;
            double? end = this.bounds.End;
            if (end.HasValue && param > end.Value + OblaLio.Geometry.Accuracy.DoubleAccuracy)
                return false;
            return true;
        }

        public ParamForm Form
        {
            get { return this.form; }
        }

        public Bounds<double?> Bounds
        {
            get { return this.bounds; }
        }
    }
}
