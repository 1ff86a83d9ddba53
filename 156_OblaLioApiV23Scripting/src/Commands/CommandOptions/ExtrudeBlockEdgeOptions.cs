using OblaLio.Scripting;
using OblaLio.Api.V23.Scripting.Commands;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Extrude block edge options.
    /// </summary>
    public class ExtrudeBlockEdgeOptions
    {
        /// <summary>
        /// Get or set extrude type.
        /// </summary>
        [LocalizedParameter("ExtrudeType", "ScriptExtrudeType")]
        public ExtrudeType ExtrudeType { get; set; }

        /// <summary>
        /// Get or set indication of whether to do projection.
        /// </summary>
        [LocalizedParameter("DoProjection", "ScriptDoProjection")]
        public bool DoProjection { get; set; }

        /// <summary>
        /// Get or set distance.
        /// </summary>
        [ValueParameter("Distance", ScriptValueType.Real, true, "ScriptDistance")]
        public double Distance { get; set; }
    }
}
