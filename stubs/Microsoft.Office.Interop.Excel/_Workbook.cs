// Stand-in for the Excel interop type Microsoft.Office.Interop.Excel._Workbook (a workbook's properties), which no
// registry serves. Only the members the DimensionEditor add-in calls.
namespace Microsoft.Office.Interop.Excel
{
    public interface _Workbook
    {
        object ActiveSheet { get; }

        string Name { get; }

        Names Names { get; }

        Sheets Worksheets { get; }
    }
}
