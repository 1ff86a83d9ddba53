/*
 * Remeshing options hold a maximum edge length, an angle tolerance, a deviation and a
 * curvature-dependent flag. The constructor copies the three public static readonly defaults into
 * the instance properties and turns CurvatureDependent off.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetRemeshOptions
    {
        /// <summary>
        /// The defaults are declared below this constructor, but static fields are initialized
        /// before any instance is built, so declaration order does not matter here.
        /// </summary>
        public FacetRemeshOptions()
        {
            MaxEdgeLength = DefaultMaxEdgeLength;
            AngleTolerance = DefaultAngleTolerance;
            Deviation = DefaultDeviation;
            CurvatureDependent = false;
        }

        [ValueParameter("MaxEdgeLength", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptMaxEdgeLength")]
        public double MaxEdgeLength { get; set; }

        [ValueParameter("AngleTolerance", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngleTolerance")]
        public double AngleTolerance { get; set; }

        [ValueParameter("Deviation", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptMaxDeviation")]
        public double Deviation { get; set; }

        [LocalizedParameter("CurvatureDependent", "ScriptCurvatureDependent")]
        public bool CurvatureDependent { get; set; }

        [ValueParameter("DefaultMaxEdgeLength", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxEdgeLength")]
        public static readonly double DefaultMaxEdgeLength = 0.01;

        // 60 degrees by default
        [ValueParameter("DefaultAngleTolerance", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDefaultAngleTolerance")]
        public static readonly double DefaultAngleTolerance = System.Math.PI / 3.0;

        /// <summary>
        /// New instances therefore start with Deviation set to -1 unless a script assigns another
        /// value.
        /// </summary>
        [ValueParameter("DefaultDeviation", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxDeviation")]
        public static readonly double DefaultDeviation = -1;
    }
}
