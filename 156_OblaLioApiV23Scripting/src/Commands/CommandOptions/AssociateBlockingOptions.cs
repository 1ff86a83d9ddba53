using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Associate blocking options.
    /// </summary>
    public class AssociateBlockingOptions
    {
        /// <summary>
        /// Get or set indication of whether to delete association.
        /// </summary>
        [LocalizedParameter("DeleteAssociation", "ScriptDeleteAssociation")]
        public bool DeleteAssociation { get; set; }

        /// <summary>
        /// Get or set indication of whether to decompose edges.
        /// </summary>
        [LocalizedParameter("DecomposeEdges", "ScriptDecomposeEdges")]
        public bool DecomposeEdges { get; set; }

        /// <summary>
        /// Get or set indication of whether to update association.
        /// </summary>
        [LocalizedParameter("UpdateAssociation", "ScriptUpdateAssociation")]
        public bool UpdateAssociation { get; set; }

        /// <summary>
        /// Get or set indication of whether to snap vertices.
        /// </summary>
        [LocalizedParameter("SnapVertices", "ScriptSnapVertices")]
        public bool SnapVertices { get; set; } = true;

        /// <summary>
        /// Get or set indication of whether to group edges by angle.
        /// </summary>
        [LocalizedParameter("GroupEdgesByAngle", "ScriptGroupEdgesByAngle")]
        public bool GroupEdgesByAngle { get; set; }

        /// <summary>
        /// Get or set the tangent angle.
        /// </summary>
        [ValueParameter("Angle", ScriptValueType.Angle, true, "ScriptTanAngle")]
        public double Angle { get; set; } = 10;
    }
}
