using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Extrude block face options.
    /// </summary>
    public class ExtrudeBlockFaceOptions
    {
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
