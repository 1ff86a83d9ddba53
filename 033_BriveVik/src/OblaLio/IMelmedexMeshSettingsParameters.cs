/*
 * Carries one set of mesh settings in which every member is nullable, so each setting can be left
 * unset apart from the rest. ILorlaLin takes one such set as global settings and others keyed by
 * body or face reference.
 */
namespace OblaLio
{
    public interface IMelmedexMeshSettingsParameters
    {
        PhysicsType? Physics { get; set; }
        bool? RetryOnMeshFailure { get; set; }
        bool? UseAllProcessors { get; set; }
        uint? ProcessorLimit { get; set; }
        /// <summary>
        /// The general and solid element shapes are separate members sharing ElementShapeType,
        /// where Unknown is -1 and the named shapes run from 0.
        /// </summary>
        ElementShapeType? ElementShape { get; set; }
        ElementShapeType? SolidElementShape { get; set; }
        bool? RemoveSmallHoles { get; set; }
        double? HoleRemovalTolerance { get; set; }
        SizeFunctionType? SizeFunction { get; set; }
        bool? UseFixedSizeFunctionForSheets { get; set; }
        double? AdaptiveResolution { get; set; }
        bool? AutomaticElementSize { get; set; }
        double? ElementSeedSize { get; set; }
        double? MinimumSize { get; set; }
        double? ProximityMinimumSize { get; set; }
        double? MaximumFaceSize { get; set; }
        double? MaximumSize { get; set; }
        ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources { get; set; }
        ProximityDirectionType? ProximityDirection { get; set; }
        double? GrowthRate { get; set; }
        double? GrowthHeight { get; set; }
        double? CurvatureNormalAngle { get; set; }
        /// <summary>
        /// This is a uint?, while AmiAddModifyMeshOptions holds the same setting as int?, so a
        /// negative value there has no uint counterpart.
        /// </summary>
        uint? NumberOfCellsAcrossGap { get; set; }
        MeshBasedDefeaturingType? MeshBasedDefeaturing { get; set; }
        /// <summary>
        /// The property shares its name with its enum type. CartesianSize holds the size value
        /// itself.
        /// </summary>
        CartesianSizeType? CartesianSizeType { get; set; }
        double? DefeaturingTolerance { get; set; }
        SmoothingType? Smoothing { get; set; }
        ShapeCheckingType? ShapeChecking { get; set; }
        /// <summary>
        /// Sheet and solid midside node choices are held apart; MidsideNodesType maps Dropped to 0,
        /// Kept to 1 and BasedOnPhysics to 2.
        /// </summary>
        MidsideNodesType? SheetMidsideNodes { get; set; }
        MidsideNodesType? MidsideNodes { get; set; }
        bool? ForceStraightEdgeSides { get; set; }
        PatchConformingTriangleSurfaceMesherType? PatchConformingTriangleSurfaceMesher { get; set; }
        BlockingDecompositionType? BlockingDecomposition { get; set; }
        bool? CreateOGridInflation { get; set; }
        double? ConnectTolerance { get; set; }
        double? KeyPointTolerance { get; set; }
        double? CartesianSize { get; set; }
        CartesianGridSpacingType? CartesianGridSpacing { get; set; }
        bool? ImproveAssociation { get; set; }
        BlockMaterialOptionType? BlockMaterialOption { get; set; }
        double? Thickness { get; set; }
        /// <summary>
        /// This is a signed int?, the same type as SweepNumDivisions in AmiAddModifyMeshOptions.
        /// </summary>
        int? SweepNumDivisions { get; set; }
        /// <summary>
        /// This is OblaLio.MeshMethod (Default 0, Prime 1), not BriveVik's MapMeshMethod.
        /// </summary>
        MeshMethod? MeshMethod { get; set; }
        bool? AssociateInner { get; set; }
        bool? NormalProjection { get; set; }
        double? SplitAngle { get; set; }
        double? CharacteristicLength { get; set; }
        double? ElementQuality { get; set; }
    }
}
