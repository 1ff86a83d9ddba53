/*
 * Names three worksheet data codes, 20000 to 20002, well above the small ranges used by the other
 * enums here, so 0 and every code below 20000 is unnamed.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_WorksheetData

    public enum kDispId_WorksheetData
    {
        DISPID_WorksheetDataNumberOfColumns = 20000,
        DISPID_WorksheetDataNumberOfRows = 20001,
        DISPID_WorksheetDataRowData = 20002
    }

    #endregion Enumeration kDispId_WorksheetData
}
