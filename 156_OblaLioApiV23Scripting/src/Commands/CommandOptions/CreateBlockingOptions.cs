using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Create blocking parameter options.
    /// </summary>
    public class CreateBlockingOptions
    {
        #region Meshing
        /// <summary>
        /// Get or set blocking type.
        /// </summary>
        [LocalizedParameter("BlockingType", "ScriptBlockingType")]
        public BlockingDecompositionType? BlockingType { get; set; }

        /// <summary>
        /// Get or set solid element shape.
        /// </summary>
        [LocalizedParameter("SolidElementShape", "ScriptSolidElementShape")]
        public ElementShapeType? SolidElementShape { get; set; }

        /// <summary>
        /// Get or set surface element shape.
        /// </summary>
        [LocalizedParameter("SurfaceElementShape", "ScriptSurfaceElementShape")]
        public ElementShapeType? SurfaceElementShape { get; set; }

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
        /// Get or set connection tolerance value.
        /// </summary>
        [ValueParameter("ConnectTolerance", ScriptValueType.Ratio, true, "ScriptConnectTolerance")]
        public double? ConnectTolerance { get; set; }

        /// <summary>
        /// Get or set growth rate.
        /// </summary>
        [ValueParameter("GrowthRate", ScriptValueType.Ratio, true, "ScriptGrowthRate")]
        public double? GrowthRate { get; set; }

        /// <summary>
        /// Get or set size function type.
        /// </summary>
        [LocalizedParameter("SizeFunctionType", "ScriptSizeFunctionType")]
        public SizeFunctionType? SizeFunctionType { get; set; }

        /// <summary>
        /// Get or set curvature minimum size.
        /// </summary>
        [ValueParameter("CurvatureMinimumSize", ScriptValueType.Real, true, "ScriptCurvatureMinimumSize")]
        public double? CurvatureMinimumSize { get; set; }

        /// <summary>
        /// Get or set curvature normal angle.
        /// </summary>
        [ValueParameter("CurvatureNormalAngle", ScriptValueType.Angle, true, "ScriptCurvatureNormalAngle")]
        public double? CurvatureNormalAngle { get; set; }

        /// <summary>
        /// Get or set proximity minimum size.
        /// </summary>
        [ValueParameter("ProximityMinimumSize", ScriptValueType.Real, true, "ScriptProximityMinimumSize")]
        public double? ProximityMinimumSize { get; set; }

        /// <summary>
        /// Get or set number of cells across gap.
        /// </summary>
        [IntValidation("NumberOfCellsAcrossGap", true, "ScriptNumberOfCellsAcrossGap")]
        public int? NumberOfCellsAcrossGap { get; set; }

        /// <summary>
        /// Get or set proximity size function sources.
        /// </summary>
        [LocalizedParameter("ProximitySizeFunctionSources", "ScriptProximitySizeFunctionSources")]
        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources { get; set; }

        /// <summary>
        /// Get or set midside node type.
        /// </summary>
        [LocalizedParameter("MidsideNodes", "ScriptMidsideNodes")]
        public MidsideNodesType? MidsideNodes { get; set; }

        /// <summary>
        /// Get or set block file name.
        /// </summary>
        [LocalizedParameter("BlockFileName", "ScriptBlockFileName")]
        public string BlockFileName {get; set;}
        #endregion Meshing
    }
}
