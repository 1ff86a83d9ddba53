/*
 * Gives each topology constraint member a fixed integer code. The codes climb by one from 11 to
 * 69, with no gap and no repeat, and every value is written out. Because each member carries its
 * own number, moving or inserting a line leaves the other codes unchanged, but editing a number
 * changes what that name converts to. No base type is given, so the underlying type is int.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_TopoConstraint

    /// <summary>
    /// Zero is the default for any field or array element of this type, and it is not a named
    /// member, so an unset variable prints as 0 and Enum.IsDefined reports false for it.
    /// </summary>
    public enum kDispId_TopoConstraint
    {
        DISPID_TopoConstraintType = 11,
        DISPID_TopoConstraintSuppressed = 12,
        DISPID_ResponseConstraintType = 13,
        /// <summary>
        /// Percentage sits at 14 while its minimum and maximum variants sit at 49 and 50, so code
        /// that wants every percentage member cannot test one contiguous range.
        /// </summary>
        DISPID_ResponseConstraintPercentage = 14,
        DISPID_TopoConstraintUnitTypeByDispid = 15,
        DISPID_TopoConstraintUnitStringByDispid = 16,
        DISPID_TopoConstraintParamNameByDispid = 17,
        DISPID_ManuConstraintSubtype = 18,
        DISPID_MemberSizeMinimumControlledType = 19,
        DISPID_MemberSizeMaximumControlledType = 20,
        DISPID_MemberMinSizeConstraint = 21,
        DISPID_MemberMaxSizeConstraint = 22,
        DISPID_VonMisesMaximumStress = 23,
        DISPID_MaximumFrequency = 24,
        DISPID_MinimumFrequency = 25,
        DISPID_NumberFrequency = 26,
        DISPID_ResponseConstraintRename = 27,
        DISPID_TopoConstraintAddComment = 28,
        DISPID_TopoConstraintAddFigure = 29,
        DISPID_TopoConstraintAddImage = 30,
        DISPID_TopoConstraintLoadVariation = 31,
        DISPID_TopoConstraintCoordinateSystem = 32,
        DISPID_TopoConstraintAxisSelection = 33,
        DISPID_PullOutDircType = 34,
        DISPID_GetPullOutDircVector = 35,
        DISPID_LocalDisplacementCoordinateSystem = 36,
        DISPID_MaximumXDisplacement = 37,
        DISPID_MaximumYDisplacement = 38,
        DISPID_MaximumZDisplacement = 39,
        DISPID_DisplacementGeometryDefineBy = 40,
        DISPID_DisplacementGeometrySelection = 41,
        DISPID_GetDisplacementNodeId = 42,
        DISPID_CyclicNumOfSectors = 43,
        DISPID_TopoConstraintEnvironmentSelection = 44,
        DISPID_TopoConstraintReactionForceAxisSelection = 45,
        DISPID_GetSelectedElementId = 46,
        DISPID_TopoConstraintHasValidGeoSelection = 47,
        DISPID_TopoConstraintComponentSelection = 48,
        DISPID_ResponseConstraintPercentageMinimum = 49,
        DISPID_ResponseConstraintPercentageMaximum = 50,
        DISPID_ResponseConstraintDefineBy = 51,
        DISPID_TopoConstraintOptimizationRegionSelection = 52,
        DISPID_TopoConstraintOverhangAngle = 53,
        DISPID_TopoConstraintHangAngleAxisSelection = 54,
        DISPID_ResponseConstraintAbsMaxTemperature = 55,
        DISPID_ResponseConstraintComplianceLimit = 56,
        DISPID_TopoConstraintGetConstraintNodeIds = 57,
        DISPID_ResponseConstraintReactionForceCriteria = 58,
        DISPID_ResponseConstraintMaximumAbsoluteValue = 59,
        DISPID_ResponseConstraintMinimumAbsoluteValue = 60,
        DISPID_ResponseConstraintCriterionSelection = 61,
        DISPID_ResponseConstraintCriterionLowerBound = 62,
        DISPID_ResponseConstraintCriterionUpperBound = 63,
        DISPID_ResponseConstraintCriterionInitialValue = 64,
        DISPID_ResponseConstraintMomentOfInertiaInfo = 65,
        DISPID_TopoConstraintBoundType = 66,
        DISPID_TopoOptModeTrackingMethod = 67,
        DISPID_TopoConstraintOffset = 68,
        /// <summary>
        /// This is the highest value, and a new member taking 70 keeps the run unbroken; reusing
        /// any lower value would make two names share one code, and converting that code back to a
        /// name could then return either.
        /// </summary>
        DISPID_TopoConstraintStressType = 69
    }

    #endregion Enumeration kDispId_TopoConstraint
}
