/*
 * Numbers the parameters of a face mesh control from 0 to 12, plus four aliases that share the
 * values of existing members.
 */
namespace OblaLio
{
    public enum AnalysisMeshFaceControlParameterType
    {
        ElementSize = 0,
        Behavior = 1,
        DefeatureSize = 2,
        GrowthRate = 3,
        SizeFunction = 4,
        CurvatureMinimumSize = 5,
        CurvatureNormalAngle = 6,
        ProximityMinimumSize = 7,
        NumCellsAcrossGaps = 8,
        ProximityDirection = 9,
        ProximitySizeFunctionSource = 10,
        GrowthHeight = 11,
        PriorityParameter = 12,
        // The add-mesh panel's spellings of the parameters above.
        DefeaturingSize = DefeatureSize,
        /// <summary>
        /// An aliased value converts to either name, so Enum.ToString may print either spelling.
        /// </summary>
        CurvatureMinSize = CurvatureMinimumSize,
        ProximityMinSize = ProximityMinimumSize,
        NumberOfCellsAcrossGap = NumCellsAcrossGaps
    }
}
