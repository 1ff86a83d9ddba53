/*
 * Curve-fitting options with a tolerance and four switches; by default lines and arcs are fitted,
 * splines are not, and tangentizing is off.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FitCurvesOptions
    {
        /// <summary>
        /// The constructor does not read this field and repeats the literal instead, so the two
        /// values must be kept equal by hand.
        /// </summary>
        internal static double DefaultTolerance = 0.0002;

        public FitCurvesOptions()
        {
            Tolerance = 0.0002;
            FitLines = true;
            FitArcs = true;
            FitSplines = false;
            Tangentize = false;
        }

        [ValueParameter("Tolerance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDeviation")]
        public double Tolerance { get; set; }
        [LocalizedParameter("FitLines", "ScriptKeepOriginal")]
        public bool FitLines { get; set; }
        [LocalizedParameter("FitArcs", "ScriptKeepOriginal")]
        public bool FitArcs { get; set; }
        [LocalizedParameter("FitSplines", "ScriptKeepOriginal")]
        public bool FitSplines { get; set; }
        [LocalizedParameter("Tangentize", "ScriptKeepOriginal")]
        public bool Tangentize { get; set; }
    }
}
