// Stand-in for the Excel interop type Microsoft.Office.Interop.Excel._Worksheet (a worksheet's properties), which no
// registry serves. Only the members the DimensionEditor add-in calls. The add-in reads cells as Range["A1"] and
// Range["A4:D6", missing]: Range here is a property whose indexer gives the range of those cells.
namespace Microsoft.Office.Interop.Excel
{
    public interface _Worksheet
    {
        string Name { get; set; }

        Range Cells { get; }

        WorksheetRanges Range { get; }

        void Activate();
    }

    /// <summary>
    /// The cell ranges of a worksheet, by address or name (Cell1) or from Cell1 to Cell2.
    /// </summary>
    public interface WorksheetRanges
    {
        Range this[object Cell1, object Cell2 = null] { get; }
    }
}
