/*
 * Declares kDispId_FatigueTool, whose explicit values run from 10 to 27, skip 28 through 34, and
 * then continue without gaps from 35 to 63. Every member's number is written out, so the gap stays
 * in place regardless of declaration order.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // FatigueTool enums
    public enum kDispId_FatigueTool
    {
        DISPID_FatigueToolEnduranceFactor = 10,
        DISPID_FatigueToolLoadingType = 11,
        DISPID_FatigueToolLoadingRatio = 12,
        DISPID_FatigueToolAnalysisType = 13,
        DISPID_FatigueToolTemperatureEffects = 14,
        DISPID_FatigueToolStressComponent = 15,
        DISPID_FatigueToolLoadingHistoryItem = 16,
        DISPID_FatigueToolHistoryFileName = 17,
        DISPID_FatigueToolNumBins = 18,
        DISPID_FatigueToolUseQuickCounting = 19,
        DISPID_FatigueToolInfiniteLife = 20,
        DISPID_FatigueToolScaleFactor = 21,
        DISPID_FatigueToolComment = 22,
        DISPID_FatigueToolResult = 23,
        DISPID_FatigueToolLoadingHistorySize = 24,
        DISPID_FatigueToolAddResult = 25,
        DISPID_FatigueToolAddComment = 26,
        DISPID_FatigueToolAddImage = 27,
        /// <summary>
        /// ResultCharts resumes at 35, leaving 28 to 34 unassigned after AddImage at 27.
        /// </summary>
        DISPID_FatigueToolResultCharts = 35,
        DISPID_FatigueToolInputType = 36,
        DISPID_FatigueToolStressOrStrainInput = 37,
        DISPID_FatigueToolUserDefinedLifeUnitsValue = 38,
        DISPID_FatigueToolUserDefinedLifeUnitsText = 39,
        DISPID_FatigueToolUserDefinedLifeUnitsSelected = 40,
        DISPID_FatigueToolUserDefinedLifeUnitsUserStringText = 41,
        DISPID_FatigueToolImages = 42,
        DISPID_FatigueToolMaximumDataPoints = 43,
        /// <summary>
        /// Values from 43 onward are not grouped by topic. For example, TransientDisplayTime at 46
        /// sits between UnitStringByDispid at 45 and ParamNameByDispid at 47.
        /// </summary>
        DISPID_FatigueToolUnitTypeByDispid = 44,
        DISPID_FatigueToolUnitStringByDispid = 45,
        DISPID_FatigueToolTransientDisplayTime = 46,
        DISPID_FatigueToolParamNameByDispid = 47,
        DISPID_FatigueToolResultsInputType = 48,
        DISPID_FatigueToolDomainType = 49,
        DISPID_FatigueToolMethodSelection = 50,
        DISPID_FatigueToolExposureDuration = 51,
        DISPID_FatigueToolHarmonicFrequency = 52,
        DISPID_FatigueToolPhaseAngle = 53,
        DISPID_FatigueToolCoordinateSystem = 54,
        DISPID_FatigueToolFrequencySelection = 55,
        /// <summary>
        /// The user-defined members from 56 to 63 are interleaved with SweepRate at 59, so they do
        /// not form one unbroken block of values.
        /// </summary>
        DISPID_FatigueToolUserDefinedFrequencies = 56,
        DISPID_FatigueToolAddUserDefinedFrequency = 57,
        DISPID_FatigueToolRemoveUserDefinedFrequency = 58,
        DISPID_FatigueToolSweepRate = 59,
        DISPID_FatigueToolModifyUserDefinedExpDuration = 60,
        DISPID_FatigueToolModifyUserDefinedScaleFactor = 61,
        DISPID_FatigueToolUserDefinedDependentVar = 62,
        DISPID_FatigueToolModifyUserDefinedDependentVar = 63,
    }
}
