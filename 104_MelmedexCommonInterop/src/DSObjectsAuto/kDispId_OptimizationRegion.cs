/*
 * Gives each property and action of an optimization region a fixed integer, written out on every
 * member, so reordering the declarations changes no value. The enum's default is 0, which names no
 * member, so an unset field of this type matches nothing below.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_OptimizationRegion
    {
        DISPID_OptimizationRegionGeometryDefineBy = 10,
        DISPID_OptimizationRegionGeometrySelection = 11,
        DISPID_OptimizationRegionComponentSelection = 12,
        DISPID_OptimizationRegionExclusionDefineBy = 13,
        DISPID_OptimizationRegionExclusionGeometrySelection = 14,
        DISPID_OptimizationRegionBoundaryConditionSelection = 15,
        DISPID_OptimizationRegionSuppressed = 16,
        DISPID_OptimizationRegionExclusionComponentSelection = 17,
        /// <summary>
        /// Values jump from 17 to 30 here, so an int from 18 to 29 cast to this type is legal C#
        /// but matches no member, and Enum.IsDefined returns false for it.
        /// </summary>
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
        DISPID_OptimizationRegionExclusionThickness = 42
    }
}
