using OblaLio.Scripting;
using OblaLio.Api.V23.Scripting.Commands;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Block face mesh controller parameter options.
    /// </summary>
    public class BlockFaceParamsOptions
    {
        /// <summary>
        /// Get or set the element size.
        /// </summary>
        [ValueParameter("ElementSize", ScriptValueType.Real, true, "ScriptElementSize")]
        public double? ElementSize { get; set; }

        /// <summary>
        /// Get or set the defeature size.
        /// </summary>
        [ValueParameter("DefeatureSize", ScriptValueType.Real, true, "ScriptDefeatureSize")]
        public double? DefeatureSize { get; set; }

        /// <summary>
        /// Get or set the groth rate.
        /// </summary>
        [ValueParameter("GrowthRate", ScriptValueType.Ratio, true, "ScriptGrowthRate")]
        public double? GrowthRate { get; set; }

        /// <summary>
        /// Get or set the growth height.
        /// </summary>
        [ValueParameter("GrowthHeight", ScriptValueType.Real, true, "ScriptGrowthHeight")]
        public double? GrowthHeight { get; set; }

        /// <summary>
        /// Get or set size function.
        /// </summary>
        [ValueParameter("SizeFunction", ScriptValueType.Ratio, true, "ScriptSizeFunction")]
        public SizeFunctionType? SizeFunction { get; set; }

        /// <summary>
        /// Get or set curvature minimum size.
        /// </summary>
        [ValueParameter("CurvatureMinSize", ScriptValueType.Real, true, "ScriptCurvatureMinSize")]
        public double? CurvatureMinSize { get; set; }

        /// <summary>
        /// Get or set target curvature normal angle.
        /// </summary>
        [ValueParameter("CurvatureNormalAngle", ScriptValueType.Angle, true, "ScriptCurvatureNormalAngle")]
        public double? CurvatureNormalAngle { get; set; }

        /// <summary>
        /// Get or set proximity direction.
        /// </summary>
        [LocalizedParameter("ProximityDirection", "ScriptProximityDirection")]
        public ProximityDirectionType? ProximityDirection { get; set; }

        /// <summary>
        /// Get or set proximity minimum size.
        /// </summary>
        [ValueParameter("ProximityMinSize", ScriptValueType.Real, true, "ScriptProximityMinSize")]
        public double? ProximityMinSize { get; set; }

        /// <summary>
        /// Get or set number of cells across gap.
        /// </summary>
        [IntValidation("NumCellsAcrossGap", true, "ScriptNumCellsAcrossGap")]
        public int? NumCellsAcrossGap { get; set; }

        /// <summary>
        /// Get or set proximity size function source.
        /// </summary>
        [ValueParameter("ProximitySizeFunctionSource", ScriptValueType.Ratio, true, "ScriptProximitySizeFunctionSource")]
        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSource { get; set; }
    }
}
