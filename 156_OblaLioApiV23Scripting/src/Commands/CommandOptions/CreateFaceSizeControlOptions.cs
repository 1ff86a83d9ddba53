using OblaLio.Scripting;
using OblaLio.Api.V23.Scripting.Commands;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Create face size control parameter options.
    /// </summary>
    public class CreateFaceSizeControlOptions
    {
        /// <summary>
        /// Get or set element size.
        /// </summary>
        [ValueParameter("ElementSize", ScriptValueType.Real, true, "ScriptElementSize")]
        public double? ElementSize { get; set; }

        /// <summary>
        /// Get or set defeature size.
        /// </summary>
        [ValueParameter("DefeatureSize", ScriptValueType.Real, true, "ScriptDefeatureSize")]
        public double? DefeatureSize { get; set; }

        /// <summary>
        /// Get or set growth rate.
        /// </summary>
        [ValueParameter("GrowthRate", ScriptValueType.Ratio, true, "ScriptGrowthRate")]
        public double? GrowthRate { get; set; }

        /// <summary>
        /// Get or set growth height.
        /// </summary>
        [ValueParameter("GrowthHeight", ScriptValueType.Real, true, "ScriptGrowthHeight")]
        public double? GrowthHeight { get; set; }

        /// <summary>
        /// Get or set size function.
        /// </summary>
        [LocalizedParameter("SizeFunction", "ScriptSizeFunction")]
        public SizeFunctionType? SizeFunction { get; set; }

        /// <summary>
        /// Get or set curvature minimum size.
        /// </summary>
        [ValueParameter("CurvatureMinSize", ScriptValueType.Real, true, "ScriptCurvatureMinSize")]
        public double? CurvatureMinSize { get; set; }

        /// <summary>
        /// Get or set curvature normal angle.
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
        [ValueParameter("ProximityMinSize", ScriptValueType.Ratio, true, "ScriptProximityMinSize")]
        public double? ProximityMinSize { get; set; }

        /// <summary>
        /// Get or set number of cells across gap.
        /// </summary>
        [IntValidation("NumberOfCellsAcrossGap", true, "ScriptNumberOfCellsAcrossGap")]
        public int? NumCellsAcrossGap { get; set; }
        
        /// <summary>
        /// Get or set proximity size function sources.
        /// </summary>
        [LocalizedParameter("ProximitySizeFunctionSources", "ScriptProximitySizeFunctionSources")]
        public OblaLio.Api.V23.Scripting.Commands.ProximitySizeFunctionSourcesType? ProximitySizeFunctionSource { get; set; }

    }
}
