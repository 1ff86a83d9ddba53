using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Modify block edge shape options.
    /// </summary>
    public class ModifyBlockEdgeShapeOptions
    {
        /// <summary>
        /// Get or set segment.
        /// </summary>
        [IntValidation("Segment", true, "ScriptSegment")]
        public int Segment { get; set; }

        /// <summary>
        /// Get or set modify mode.
        /// </summary>
        [LocalizedParameter("ModifyMode", "ScriptModifyMode")]
        public EdgeShapeOrLinkEdgeMode ModifyMode { get; set; }

        /// <summary>
        /// Get or set curve type.
        /// </summary>
        [LocalizedParameter("CurveType", "ScriptCurveType")]
        public HexaEdgeCurveType CurveType { get; set; }

        /// <summary>
        /// Get or set indication of whether to automatic search.
        /// </summary>
        [LocalizedParameter("Automatic", "ScriptAutomatic")]
        public bool Automatic { get; set; }

        /// <summary>
        /// Get or set indication of whether to operate ant block edges.
        /// </summary>
        [LocalizedParameter("AllEdges", "ScriptAllEdges")]
        public bool AllEdges { get; set; }
    }
}
