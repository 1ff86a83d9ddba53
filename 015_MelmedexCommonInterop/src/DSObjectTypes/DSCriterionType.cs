/*
 * Mesh quality criterion kinds, numbered implicitly from 0 in declaration order, plus how a
 * directional vector criterion is defined.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCriterionType
    {
        /// <summary>
        /// Unknown is 0, so a default-initialized value reads as unknown rather than as a real
        /// criterion.
        /// </summary>
        DSCriterionTypeUnknown,
        DSCriterionTypeElementQuality,
        DSCriterionTypeAspectRatio,
        DSCriterionTypeJacobianRatio,
        DSCriterionTypeWarpingFactor,
        DSCriterionTypeParallelDeviation,
        DSCriterionTypeSkewness,
        DSCriterionTypeOrthogonalQuality,
        DSCriterionTypeMaximumCornerAngle,
        DSCriterionTypMinimumLength,
        DSCriterionTypeJacobianRatioCornerNodes,
        DSCriterionTypeJacobianRatioGaussPoints,
        /// <summary>
        /// Values are positional: AnyNode is 12 because it is the thirteenth member, and inserting
        /// a member above it would renumber it and every later member.
        /// </summary>
        DSCriterionTypeAnyNode,
        DSCriterionTypeAllNodes,
        DSCriterionTypeExcludeSharedFaces,
        DSCriterionTypeIncludeSharedFaces,
        DSCriterionTypeMinTriAngle,
        DSCriterionTypeMaxTriAngle,
        DSCriterionTypeMinQuadAngle,
        DSCriterionTypeMaxQuadAngle,
        DSCriterionTypeWarpingAngle,
        DSCriterionTypeTetCollapse,
        DSCriterionTypeEXDAspectRatio,
        DSCriterionTypeMinEdgeLength,
        DSCriterionTypeMaxEdgeLength,
        DSCriterionTypeMinLengthLSD,
        DSCriterionTypeSelfIntersectingMesh,
        DSCriterionTypeBodyInterferenceMesh,
        DSCriterionTypeExtEdgeFaceLoop,
        DSCriterionTypeExtEdgeNodeLoop,
        DSCriterionTypeSharpAngleMesh
    }

    /// <summary>
    /// Component is 0, Direction is 1.
    /// </summary>
    public enum DSCriterionVectorDirectionalDefineByType
    {
        kDirectionalDefineByTypeComponent,
        kDirectionalDefineByTypeDirection
    }
}
