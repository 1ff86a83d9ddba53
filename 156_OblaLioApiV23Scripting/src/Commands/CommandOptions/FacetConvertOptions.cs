/*
 * Options for facet conversion, preset by the constructor to a deviation, an angle, no
 * aspect-ratio or edge-length limit, and KeepOriginal off.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetConvertOptions
    {
        /// <summary>
        /// The constructor writes the same literal instead of reading this field or
        /// DefaultDeviation. Changing either field therefore does not change what new instances
        /// get.
        /// </summary>
        internal static double DefaultAngle = 0.13962634015954636;

        internal static double DefaultDeviation = 0.00075;

        public FacetConvertOptions()
        {
            Deviation = 0.00075;
            Angle = 0.13962634015954636;
            AspectRatio = null;
            MaxEdgeLength = null;
            KeepOriginal = false;
        }

        [ValueParameter("Deviation", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDeviation")]
        public double Deviation { get; set; }

        [ValueParameter("Angle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngle")]
        public double Angle { get; set; }

        /// <summary>
        /// Null, as the constructor sets, leaves AspectRatio and MaxEdgeLength unset rather than
        /// zero.
        /// </summary>
        [ValueParameter("AspectRatio", ScriptValueType.Number, double.MinValue, double.MaxValue, true, "ScriptAspectRatio")]
        public double? AspectRatio { get; set; }

        [ValueParameter("MaxEdgeLength", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptMaxEdgeLength")]
        public double? MaxEdgeLength { get; set; }

        [LocalizedParameter("KeepOriginal", "ScriptKeepOriginal")]
        public bool KeepOriginal { get; set; }
    }
}
