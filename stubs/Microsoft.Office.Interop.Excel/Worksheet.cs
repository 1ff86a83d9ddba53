// Stand-in for the Excel interop type Microsoft.Office.Interop.Excel.Worksheet (a worksheet), which no registry
// serves. Only the members the DimensionEditor add-in calls.
namespace Microsoft.Office.Interop.Excel
{
    public interface Worksheet : _Worksheet
    {
    }
}
