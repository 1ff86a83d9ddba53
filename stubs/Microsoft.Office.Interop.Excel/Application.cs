// Stand-in for the Excel interop type Microsoft.Office.Interop.Excel.Application (the Excel application object),
// which no registry serves. Only the members the DimensionEditor add-in calls. No Excel stands behind it: the add-in
// asks COM for the Excel class, and where none is registered it stays "not running".
namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool Visible { get; set; }

        bool Interactive { get; set; }

        Workbooks Workbooks { get; }

        void Quit();

        event AppEvents_SheetCalculateEventHandler SheetCalculate;
    }
}
