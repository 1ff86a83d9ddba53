/*
 * Which drawing sheets to print, the current one or all of them, converted by
 * PrintDrawingSheetRangeConverter.
 */
using System.Drawing.Design;
using System.ComponentModel;
using OblaLio.UserInterface.Implementation;

namespace OblaLio.UserInterface
{
    [TypeConverter(typeof(PrintDrawingSheetRangeConverter))]
    public enum PrintDrawingSheetRange
    {
        Current,
        All
    }
}
