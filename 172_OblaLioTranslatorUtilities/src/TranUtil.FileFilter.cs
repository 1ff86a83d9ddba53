namespace OblaLio.TranslatorUtilities
{
    public static partial class TranUtil
    {
        /// <summary>
        /// The file type of a file dialog filter (its display part, before any '|', as
        /// FileFilters keys it); FileTypes.None for a filter of no file type.
        /// </summary>
        public static FileTypes FileFilterToFileType(string fileFilter)
        {
            string displayPart = fileFilter == null ? null : fileFilter.Split('|')[0];
            FileTypes type;
            return FileFilters.TryGetFileTypeForFilter(displayPart, out type) ? type : FileTypes.None;
        }
    }
}
