// Stand-in for the Excel interop type Microsoft.Office.Interop.Excel.Workbook (a workbook with its events), which no
// registry serves. Only the members the DimensionEditor add-in calls.
namespace Microsoft.Office.Interop.Excel
{
    public interface Workbook : _Workbook
    {
        event WorkbookEvents_SheetActivateEventHandler SheetActivate;

        event WorkbookEvents_SheetChangeEventHandler SheetChange;
    }
}
