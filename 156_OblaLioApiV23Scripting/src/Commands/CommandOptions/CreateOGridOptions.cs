using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Create OGrid parameter options.
    /// </summary>
    public class CreateOGridOptions
    {
        /// <summary>
        /// Get or set offset method.
        /// </summary>
        [LocalizedParameter("OffsetMethod", "ScriptOffsetMethod")]
        public OGridLayerMethod OffsetMethod { get; set; }

        /// <summary>
        /// Get or set offset value, and the value on default is 1.0.
        /// </summary>
        [ValueParameter("OffsetValue", ScriptValueType.Ratio, true, "ScriptOffsetValue")]
        public double OffsetValue { get; set; } = 1.0;

        /// <summary>
        /// Get or set indication of whether to modify OGrid.
        /// </summary>
        [LocalizedParameter("Modify", "ScriptModify")]
        public bool Modify { get; set; }

        /// <summary>
        /// Get or set indication of whether to link shape.
        /// </summary>
        [LocalizedParameter("LinkShape", "ScriptLinkShape")]
        public bool LinkShape { get; set; }
    }
}
