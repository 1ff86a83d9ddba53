/*
 * Maps each IncubatorCategory value listed here to its display text, e.g. ImportExport to
 * "Import/Export", so the converter shows and parses these texts and offers only these values as
 * standard values.
 */
namespace OblaLio
{
    public class IncubatorCategoryConverter : MappedEnumConverter
    {
        public IncubatorCategoryConverter()
        {
            AddMapping(IncubatorCategory.Debug, "Debug");
            AddMapping(IncubatorCategory.ImportExport, "Import/Export");
            AddMapping(IncubatorCategory.SheetMetal, "Sheet Metal");
            AddMapping(IncubatorCategory.QA, "QA");
            AddMapping(IncubatorCategory.KeepAroundForComparison, "Keep around for comparison");
            AddMapping(IncubatorCategory.Polygonica, "Polygonica");
            AddMapping(IncubatorCategory.TGlib, "TGlib");
            AddMapping(IncubatorCategory.AddIns, "Add-Ins");
        }
    }
}
