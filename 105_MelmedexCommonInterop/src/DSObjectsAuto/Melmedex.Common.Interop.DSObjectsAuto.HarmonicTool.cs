/*
 * Declares kDispId_HarmonicTool with twenty-eight members whose explicit values run consecutively
 * from 10 to 37, in declaration order.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // HarmonicTool enums
    public enum kDispId_HarmonicTool
    {
        DISPID_HarmonicToolForcingFrequencyMin = 10,
        DISPID_HarmonicToolForcingFrequencyMax = 11,
        DISPID_HarmonicToolSolutionIntervals = 12,
        DISPID_HarmonicToolClusterResults = 13,
        DISPID_HarmonicToolConstantDampingValue = 14,
        DISPID_HarmonicToolStepLoading = 15,
        DISPID_HarmonicToolAddComment = 16,
        DISPID_HarmonicToolAddResult = 17,
        DISPID_HarmonicToolSolutionMethod = 18,
        DISPID_HarmonicToolAddFigure = 19,
        DISPID_HarmonicToolComment = 20,
        DISPID_HarmonicToolFigure = 21,
        DISPID_HarmonicToolResult = 22,
        DISPID_HarmonicToolResultChart = 23,
        DISPID_HarmonicToolAddResultChart = 24,
        /// <summary>
        /// The four BetaDamping members take 25 to 28 as one consecutive block, right after the
        /// result chart members at 23 and 24.
        /// </summary>
        DISPID_HarmonicToolBetaDampingDefineBy = 25,
        DISPID_HarmonicToolBetaDampingBeta = 26,
        DISPID_HarmonicToolBetaDampingFrequency = 27,
        DISPID_HarmonicToolBetaDampingMeasure = 28,
        DISPID_HarmonicToolSolutionIntervalsWithClustering = 29,
        DISPID_HarmonicToolUseModalFrequencyRangeType = 30,
        DISPID_HarmonicToolUseModalFrequencyRangeMinValue = 31,
        DISPID_HarmonicToolUseModalFrequencyRangeMaxValue = 32,
        DISPID_HarmonicToolImages = 33,
        DISPID_HarmonicToolAddImage = 34,
        /// <summary>
        /// These three members hold the highest values, 35 to 37, so a member appended after them
        /// would start at 38 to keep the run unbroken.
        /// </summary>
        DISPID_HarmonicToolUnitTypeByDispid = 35,
        DISPID_HarmonicToolUnitStringByDispid = 36,
        DISPID_HarmonicToolParamNameByDispid = 37,
    }
}
