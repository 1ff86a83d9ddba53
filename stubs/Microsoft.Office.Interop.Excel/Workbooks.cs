// Stand-in for the Excel interop type Microsoft.Office.Interop.Excel.Workbooks (the open workbooks), which no
// registry serves. Only the members the DimensionEditor add-in calls.
namespace Microsoft.Office.Interop.Excel
{
    public interface Workbooks
    {
        Workbook Add(object Template);

        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
    }
}
