/*
 * Options for fixing sharp features hold two angle limits and say which vertex-or-edge and
 * convex-or-concave kinds to find. The constructor copies the public static defaults into the
 * instance properties and selects Both for each search option. MeshFixSharpsHelper converts the
 * two enums to their MeshBodyHelper counterparts.
 */
using OblaLio.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetFixSharpsOptions : CommandOptionsBase
    {
        /// <summary>
        /// This field is static readonly, so it is fixed once the class is initialized. The
        /// constructor reads it, and each instance's copy can then be changed on its own.
        /// </summary>
        [ValueParameter("DefaultMaxEdgeAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxEdgeAngle")]
        public static readonly double DefaultMaxEdgeAngle = 2.0943951023931953;

        [ValueParameter("DefaultMaxAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxAngle")]
        public static readonly double DefaultMaxAngle = 4.71238898038469;

        public FacetFixSharpsOptions()
        {
            MaxAngle = DefaultMaxAngle;
            MaxEdgeAngle = DefaultMaxEdgeAngle;
            FindConvexConcaveOption = FindConvexConcaveOption.Both;
            FindVerticesEdgesOption = FindVerticesEdgesOption.Both;
        }

        [ValueParameter("MaxAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngle")]
        public double MaxAngle { get; set; }

        [ValueParameter("MaxEdgeAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptMaxEdgeAngle")]
        public double MaxEdgeAngle { get; set; }

        [LocalizedParameter("FindVerticesEdgesOption", "ScriptFindVerticesEdgesOption")]
        public FindVerticesEdgesOption FindVerticesEdgesOption { get; set; }

        [LocalizedParameter("FindConvexConcaveOption", "ScriptFindConvexConcaveOption")]
        public FindConvexConcaveOption FindConvexConcaveOption { get; set; }
    }
}
