using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Scripting;
using OblaLio.Api.V23.Scripting.Commands;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Create mesh parameter options.
    /// </summary>
    public class CreateMeshOptions
    {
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
        /// Get or set mesh based defeature.
        /// </summary>
        [LocalizedParameter("MeshBasedDefeaturing", "ScriptMeshedBasedDefeaturing")]
        public MeshBasedDefeaturingType? MeshBasedDefeaturing { get; set; }

        /// <summary>
        /// Get or set cartesian size type.
        /// </summary>
        [LocalizedParameter("CartesianSizeType", "ScriptCartesianSizeType")]
        public CartesianSizeType? CartesianSizeType { get; set; }

        /// <summary>
        /// Get or set defeature size.
        /// </summary>
        [ValueParameter("DefeatureSize", ScriptValueType.Real, true, "ScriptDefeatureSize")]
        public double? DefeatureSize { get; set; }

        /// <summary>
        /// Get or set numerical connection tolerance value.
        /// </summary>
        [ValueParameter("ConnectTolerance", ScriptValueType.Real, true, "ScriptConnectTolerance")]
        public double? ConnectTolerance { get; set; }

        /// <summary>
        /// Get or set growth rate.
        /// </summary>
        [ValueParameter("GrowthRate", ScriptValueType.Ratio, true, "ScriptGrowthRate")]
        public double? GrowthRate { get; set; }

        /// <summary>
        /// Get or set size function type option.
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
        public string BlockFileName { get; set; }

        /// <summary>
        /// Get or set cartesian grid spacing.
        /// </summary>
        [LocalizedParameter("GridSpacing", "ScriptGridSpacing")]
        public CartesianGridSpacingType? GridSpacing { get; set; }

        /// <summary>
        /// Get or set key point tolerance.
        /// </summary>
        [ValueParameter("KeyPointTolerance", ScriptValueType.Ratio, true, "ScriptKeyPointTolerance")]
        public double? KeyPointTolerance { get; set; }

        /// <summary>
        /// Get or set cartesian size.
        /// </summary>
        [ValueParameter("CartesianSize", ScriptValueType.Ratio, true, "ScriptCartesianSize")]
        public double? CartesianSize { get; set; }

        /// <summary>
        /// Get or set block material option.
        /// </summary>
        [LocalizedParameter("BlockMaterialOption", "ScriptBlockMaterialOption")]
        public BlockMaterialOptionType? BlockMaterialOption { get; set; }

        /// <summary>
        /// Get or set indication of whether to improve association.
        /// </summary>
        [LocalizedParameter("ImproveAssociation", "ScriptImproveAssociation")]
        public bool? ImproveAssociation { get; set; }

        /// <summary>
        /// Get or set the mesh method.
        /// </summary>
        [LocalizedParameter("MeshMethod", "ScriptMeshMethod")]
        public MeshMethod? MeshMethod { get; set; }

        /// <summary>
        /// Get or set thickness.
        /// </summary>
        [LocalizedParameter("Thickness", "ScriptThickness")]
        public double? Thickness { get; set; }

        /// <summary>
        /// Get or set sweep number divisions.
        /// </summary>
        [LocalizedParameter("SweepNumDivisions", "ScriptSweepNumDivisions")]
        public int? SweepNumDivisions { get; set; }

        /// <summary>
        /// Get or set indication of whether to associate inner.
        /// </summary>
        [LocalizedParameter("AssociateInner", "ScriptAssociateInner")]
        public bool? AssociateInner { get; set; }

        /// <summary>
        /// Get or set indication of whether to normal projection.
        /// </summary>
        [LocalizedParameter("NormalProjection", "ScriptNormalProjection")]
        public bool? NormalProjection { get; set; }

        /// <summary>
        /// Get or set split angle.
        /// </summary>
        [LocalizedParameter("SplitAngle", "ScriptSplitAngle")]
        public double? SplitAngle { get; set; }
    }
}
