/*
 * Assigns a fixed int to each named member of one enum: 16 consecutive values from 30000 to 30015,
 * then two Begin/End pairs at 50000/50099 and 50100/50199. No member is 0, so a default value of
 * this type is unnamed.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_ExternalModelDataColl
    {
        DISPID_ExternalModelDataCollPromotedObject = 30000,
        DISPID_ExternalModelDataCollAddComment = 30001,
        DISPID_ExternalModelDataCollAddFigure = 30002,
        DISPID_ExternalModelDataCollComment = 30003,
        DISPID_ExternalModelDataCollFigure = 30004,
        DISPID_ExternalModelDataCollImages = 30005,
        DISPID_ExternalModelDataCollAddImage = 30006,
        DISPID_ExternalModelDataCollSuppressed = 30007,
        DISPID_ExternalModelDataCollRowCheckOrUncheck = 30008,
        DISPID_ExternalModelDataCollVisibleRows = 30009,
        DISPID_ExternalModelDataCollSelectedRows = 30010,
        DISPID_ExternalModelDataCollEditRows = 30011,
        DISPID_ExternalModelDataCollEditRowsNoState = 30012,
        DISPID_ExternalModelDataCollShowType = 30013,
        DISPID_ExternalModelDataCollRefreshed = 30014,
        DISPID_ExternalModelDataCollRefIdForSubDataDisplay = 30015,
        /// <summary>
        /// Only the two ends of each pair are named. An int between them, such as 50042, still
        /// casts to this type, but Enum.IsDefined returns false and ToString yields the number.
        /// </summary>
        DISPID_ExternalModelDataCollColorBegin = 50000,
        DISPID_ExternalModelDataCollColorEnd = 50099,
        DISPID_ExternalModelDataCollDefinitionBegin = 50100,
        DISPID_ExternalModelDataCollDefinitionEnd = 50199,
    }
}
