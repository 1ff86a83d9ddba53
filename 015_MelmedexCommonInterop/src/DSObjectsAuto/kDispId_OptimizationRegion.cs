/*
 * Lists int codes for optimization region members, numbered 10–17 and then 30–54, with no gaps
 * inside either run. Values are explicit, so member order in the source does not affect them. A
 * new member needs an unused number, such as 55 or any of 18–29.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_OptimizationRegion : int
    {
        DISPID_OptimizationRegionGeometryDefineBy = 10,
        DISPID_OptimizationRegionGeometrySelection = 11,
        DISPID_OptimizationRegionComponentSelection = 12,
        DISPID_OptimizationRegionExclusionDefineBy = 13,
        DISPID_OptimizationRegionExclusionGeometrySelection = 14,
        DISPID_OptimizationRegionBoundaryConditionSelection = 15,
        DISPID_OptimizationRegionSuppressed = 16,
        /// <summary>
        /// Exclusion component selection is 17, after Suppressed at 16, so the exclusion codes 13,
        /// 14 and 17 are not contiguous.
        /// </summary>
        DISPID_OptimizationRegionExclusionComponentSelection = 17,
        DISPID_OptimizationRegionAddFigure = 30,
        DISPID_OptimizationRegionAddImage = 31,
        DISPID_OptimizationRegionAddComment = 32,
        DISPID_OptimizationRegionAddExclusionRegion = 33,
        DISPID_OptimizationRegionChildExclusionRegionModified = 34,
        DISPID_OptimizationRegionOptimizationType = 35,
        DISPID_OptimizationRegionLatticeType = 36,
        DISPID_OptimizationRegionMinDensity = 37,
        DISPID_OptimizationRegionMaxDensity = 38,
        DISPID_OptimizationRegionLatticeSize = 39,
        DISPID_OptimizationRegionRename = 40,
        DISPID_OptimizationRegionStateChange = 41,
        DISPID_OptimizationRegionExclusionThickness = 42,
        DISPID_OptimizationRegionMoveLimit = 43,
        DISPID_OptimizationRegionMaxCumulatedDisplacement = 44,
        DISPID_OptimizationRegionTotalMeshDeformationTolerance = 45,
        DISPID_OptimizationRegionGetAverageMeshSize = 46,
        DISPID_OptimizationRegionInitializationModifier = 47,
        DISPID_OptimizationRegionHoleSize = 48,
        /// <summary>
        /// The three Control codes 49–51 pair, in order, with move limit 43, max cumulated
        /// displacement 44 and total mesh deformation tolerance 45.
        /// </summary>
        DISPID_OptimizationRegionMoveLimitControl = 49,
        DISPID_OptimizationRegionMaxCumulatedDisplacementControl = 50,
        DISPID_OptimizationRegionTotalMeshDeformationToleranceControl = 51,
        DISPID_OptimizationRegionUnitTypeByDispid = 52,
        DISPID_OptimizationRegionUnitStringByDispid = 53,
        DISPID_OptimizationRegionParamNameByDispid = 54,
    }
}
