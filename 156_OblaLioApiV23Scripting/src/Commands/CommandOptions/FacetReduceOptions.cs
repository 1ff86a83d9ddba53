/*
 * Facet reduction options with a maximum error and a triangle reduction fraction, whose setter
 * rejects values outside 0 to 1.
 */
using System;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetReduceOptions
    {
        /// <summary>
        /// Backing store for TriangleReduction. It is written only after the range check passes, so
        /// it always stays within 0 to 1.
        /// </summary>
        private double _triangleReduction;

        [ValueParameter("DefaultTriangleReduction", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDefaultTriangleReduction")]
        public static readonly double DefaultTriangleReduction = 0.2;

        [ValueParameter("DefaultMaxError", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxError")]
        public static readonly double DefaultMaxError = 0.0;

        public FacetReduceOptions()
        {
            MaxError = DefaultMaxError;
            TriangleReduction = DefaultTriangleReduction;
        }

        [ValueParameter("MaxError", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptMaxError")]
        public double MaxError { get; set; }

        [ValueParameter("TriangleReduction", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptTriangleReduction")]
        public double TriangleReduction
        {
            get => _triangleReduction;
            // Bounds are inclusive, so 0 and 1 are accepted. A value such as 1.01 or -0.1 throws
            // ArgumentException and leaves the old value in place. The constructor's 0.2 passes
            // this check.
            set
            {
                if (value > 1.0 || value < 0.0)
                    throw new ArgumentException("Percentage value must be between 0 and 1.");

                _triangleReduction = value;
            }
        }
    }
}
