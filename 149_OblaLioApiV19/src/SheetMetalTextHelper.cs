/*
 * Gets a sheet-metal text's note as an INote; the as cast yields null when Note is some other
 * type.
 */
namespace OblaLio.Api.V19
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using OblaLio.SheetMetal;
    using OblaLio.UserInterface;

    internal static class SheetMetalTextHelper
    {
        public static OblaLio.Annotations.INote GetNote(this OblaLio.SheetMetal.ISheetMetalText sheetMetalText) =>
            (sheetMetalText.Note as OblaLio.Annotations.INote);
    }
}
