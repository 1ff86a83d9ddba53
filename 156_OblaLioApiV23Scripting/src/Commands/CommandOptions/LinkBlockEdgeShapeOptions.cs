using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Link block edge shape options.
    /// </summary>
    public class LinkBlockEdgeShapeOptions
    {
        /// <summary>
        /// Get or set indication of whether to unlink block edges.
        /// </summary>
        [LocalizedParameter("UnlinkFlag", "ScriptUnlinkFlag")]
        public bool UnlinkFlag { get; set; }

        /// <summary>
        /// Get or set factor.
        /// </summary>
        [ValueParameter("Factor", ScriptValueType.Ratio, true, "ScriptFactor")]
        public double Factor { get; set; }
    }
}
