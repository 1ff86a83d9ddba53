using System;
using ScriptFoundation.Source;
using OblaLio.Geometry;

namespace OblaLio.Api.V19.Geometry
{
    /// <summary>
    /// Describes the parameterization of a <see cref="T:OblaLio.Api.V19.Geometry.Curve" /> or <see cref="T:OblaLio.Api.V19.Geometry.Surface" />. Either a single boundary is defined (for half open forms) or both boundaries are defined (for closed forms and the closed portions of half open forms).
    /// </summary>
    [Serializable]
    [ScriptIntellisenseUsageAttribute(UsageFilter.Public)]
    public struct Parameterization
    {
        private readonly ParamForm form;
        private readonly Bounds<double?> bounds;

        /// <summary>
        /// Copies the bounds into the public Bounds type so callers never hold the internal
        /// structure.
        /// </summary>
        internal Parameterization(IParameterization param)
        {
            this.form = ParamFormHelper.ToExternal(param.Form);
            OblaLio.Bounds<double?> bounds = param.Bounds;
            this.bounds = new Bounds<double?>(bounds.Start, bounds.End);
        }

        /// <summary>
        /// Periodic forms accept every parameter. Otherwise each bound that is present is widened
        /// by DoubleAccuracy, and a missing bound means that side is open.
        /// </summary>
        internal bool ContainsParameter(double param)
        {
            if (this.form == ParamForm.Periodic)
                return true;
            double? start = this.bounds.Start;
            // For example, with start 0 a parameter just below zero by less than DoubleAccuracy
            // still counts as inside.
            if (start.HasValue && param < start.Value - OblaLio.Geometry.Accuracy.DoubleAccuracy)
                return false;
            double? end = this.bounds.End;
            if (end.HasValue && param > end.Value + OblaLio.Geometry.Accuracy.DoubleAccuracy)
                return false;
            return true;
        }

        /// <summary>
        /// Gets the form of the <see cref="T:OblaLio.Api.V19.Geometry.Parameterization" />.
        /// </summary>
        public ParamForm Form
        {
            get
            {
                return this.form;
            }
        }

        /// <summary>
        /// Gets the start and end bounds of the parameterization. These may be negative and/or positive infinity.
        /// </summary>
        public Bounds<double?> Bounds
        {
            get
            {
                return this.bounds;
            }
        }
    }
}
