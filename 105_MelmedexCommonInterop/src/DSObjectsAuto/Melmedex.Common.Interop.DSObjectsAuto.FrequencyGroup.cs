/*
 * Declares kDispId_FrequencyGroup with sixteen explicitly valued members from 10 to 25, with no
 * gaps.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // FrequencyGroup enums
    public enum kDispId_FrequencyGroup
    {
        DISPID_FrequencyGroupNumberRequested = 10,
        DISPID_FrequencyGroupRangeLimitOn = 11,
        DISPID_FrequencyGroupMinFrequency = 12,
        DISPID_FrequencyGroupMaxFrequency = 13,
        DISPID_FrequencyGroupComment = 14,
        DISPID_FrequencyGroupFigure = 15,
        DISPID_FrequencyGroupResult = 16,
        DISPID_FrequencyGroupAlert = 17,
        DISPID_FrequencyGroupAnalysisType = 18,
        DISPID_FrequencyGroupSaveFilesForPSD = 19,
        /// <summary>
        /// The Add members start at 20, after all the plain members, so an AddX value is not its X
        /// value plus a fixed step: Alert is 17 and AddAlert is 20, but Comment is 14 and
        /// AddComment is 21.
        /// </summary>
        DISPID_FrequencyGroupAddAlert = 20,
        DISPID_FrequencyGroupAddComment = 21,
        DISPID_FrequencyGroupAddFigure = 22,
        DISPID_FrequencyGroupAddResult = 23,
        DISPID_FrequencyGroupImages = 24,
        DISPID_FrequencyGroupAddImage = 25,
    }
}
