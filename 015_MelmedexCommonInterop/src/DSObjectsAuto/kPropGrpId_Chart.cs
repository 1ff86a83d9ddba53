/*
 * Names eight chart property groups with codes 0 to 7, and because Unknown is 0, a
 * default-initialized field of this type reads as PROPGRPID_ChartUnknown.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kPropGrpId_Chart

    public enum kPropGrpId_Chart
    {
        PROPGRPID_ChartUnknown = 0,
        PROPGRPID_ChartNotMapped = 1,
        PROPGRPID_ChartDefinition = 2,
        PROPGRPID_ChartControl = 3,
        PROPGRPID_ChartReport = 4,
        PROPGRPID_ChartAxisLabel = 5,
        PROPGRPID_ChartInputQty = 6,
        PROPGRPID_ChartOutputQty = 7
    }

    #endregion Enumeration kPropGrpId_Chart
}
