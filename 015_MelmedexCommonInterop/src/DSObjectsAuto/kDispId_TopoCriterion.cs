/*
 * Lists the integer codes for a topology criterion's members, running from 11 to 46 in steps of
 * one, each set explicitly and none repeated. The same numbers appear in the other enums of this
 * namespace, so a bare int only has a meaning once it is known which enum it belongs to.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_TopoCriterion

    /// <summary>
    /// No member is 0, so default(kDispId_TopoCriterion) matches none of them.
    /// </summary>
    public enum kDispId_TopoCriterion
    {
        DISPID_TopoCriterionImages = 11,
        DISPID_TopoCriterionAddImage = 12,
        DISPID_TopoCriterionComments = 13,
        DISPID_TopoCriterionFigure = 14,
        DISPID_TopoCriterionAddComment = 15,
        DISPID_TopoCriterionAddFigure = 16,
        DISPID_TopoCriterionBaseResult = 17,
        DISPID_TopoCriterionValue = 18,
        DISPID_TopoCriterionGeometryDefineBy = 19,
        DISPID_TopoCriterionGeometrySelection = 20,
        DISPID_TopoCriterionComponentSelection = 21,
        DISPID_TopoCriterionLoadStep = 22,
        DISPID_TopoCriterionCoordinateSystem = 23,
        DISPID_TopoCriterionReferenceType = 24,
        DISPID_TopoCriterionReferenceValue = 25,
        DISPID_TopoCriterionVectorReduction = 26,
        DISPID_TopoCriterionSpatialReduction = 27,
        DISPID_TopoCriterionSpatialReductionMethod = 28,
        DISPID_TopoCriterionCriterionType = 29,
        DISPID_TopoCriterionGetDefinition = 30,
        DISPID_TopoCriterionOnTermChange = 31,
        DISPID_TopoCriterionUnitTypeByDispid = 32,
        DISPID_TopoCriterionUnitStringByDispid = 33,
        DISPID_TopoCriterionParamNameByDispid = 34,
        DISPID_TopoCriterionSuppressed = 35,
        DISPID_TopoCriterionValidForTopo = 36,
        DISPID_TopoCriterionDirectionalDefineBy = 37,
        DISPID_TopoCriterionDirectionalXComponent = 38,
        DISPID_TopoCriterionDirectionalYComponent = 39,
        DISPID_TopoCriterionDirectionalZComponent = 40,
        DISPID_TopoCriterionDirectionalDirection = 41,
        DISPID_TopoCriterionRemotePointSelection = 42,
        DISPID_TopoCriterionBoundaryConditionSelection = 43,
        DISPID_TopoCriterionReactionRemote = 44,
        DISPID_TopoCriterionNumberFrequency = 45,
        /// <summary>
        /// C# allows the trailing comma after the last member, so the next member can be appended
        /// without touching this line, and it would take 47 to continue the run.
        /// </summary>
        DISPID_TopoCriterionRobustFrequenciesReduction = 46,
    }

    #endregion Enumeration kDispId_TopoCriterion
}
