/*
 * Pairs the all and current sheet range values with their localized texts, for display and
 * selection.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class PrintDrawingSheetRangeConverter : OblaLio.MappedEnumConverter
    {
        public PrintDrawingSheetRangeConverter()
        {
            AddMapping(PrintDrawingSheetRange.All, Resources.SheetRangeAll);
            AddMapping(PrintDrawingSheetRange.Current, Resources.SheetRangeCurrent);
        }
    }
}
