using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Sweep block faces options.
    /// </summary>
    public class SweepBlockFacesOptions
    {
        /// <summary>
        /// Get or set start point.
        /// </summary>
        [LocalizedParameter("Start", "ScriptStart")]
        public Point Start { get; set; }

        /// <summary>
        /// Get or set the distance.
        /// </summary>
        [ValueParameter("Distance", ScriptValueType.Real, true, "ScriptDistance")]
        public double Distance { get; set; }

        /// <summary>
        /// Get or set indication of whether to do projection.
        /// </summary>
        [LocalizedParameter("DoProjection", "ScriptDoProjection")]
        public bool DoProjection { get; set; }
    }
}
