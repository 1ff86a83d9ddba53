using System.Text.RegularExpressions;

namespace DimensionEditor {
    /// <summary>
    /// Builds the names and column labels the add-in uses to find its cells in the workbook. Every
    /// name begins with NamePrefix, so the add-in's own names stay apart from any the user defines.
    /// </summary>
    public static class ExcelHelpers {
        private static string NamePrefix            => "SC_";
        /// <summary>
        /// Matches any character other than a word character, a backslash or a period. PrepareName
        /// removes each match, so spaces, hyphens and brackets never reach a name.
        /// </summary>
        private static string CleaningString        => @"[^\w\\\.]";
        private static string ExcelGroupSuffix      => "_group";
        private static string ExcelCurrentSuffix    => "_current";
        private static string ExcelTargetSuffix     => "_target";
        private static string ExcelUnitSuffix       => "_units";
        private static string ExcelRowSuffix        => "_row";
        private static string ExcelHeaderSuffix     => "_column";

    
        /// <summary>
        /// Name clean up
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>New cleaned up name</returns>
        public static string PrepareName(
            string name) {
            // A new Regex is built on every call. The pattern is fixed, so the result depends only
            // on the input.
            var regex                               = new Regex(CleaningString);
            // Example: "Bolt Hole-1" becomes "SC_BoltHole1". A null name makes Regex.Replace
            // throw, and an empty name yields "SC_" alone.
            return NamePrefix + regex.Replace(name, string.Empty);
        }


        /// <summary>
        /// Get cleaned up "Current" name
        /// </summary>
        /// <param name="name">Incoming name</param>
        /// <returns>Cleaned up "Current" name</returns>
        public static string GetCurrentName(
            string name) {
            // The input is expected to come from PrepareName already. Only the suffix is appended
            // here, with no further cleaning.
            return name + ExcelCurrentSuffix;
        }


        /// <summary>
        /// Get cleaned up "Target" name
        /// </summary>
        /// <param name="name">Incoming name</param>
        /// <returns>Cleaned up "Target" name</returns>
        public static string GetTargetName(
            string name) {
            return name + ExcelTargetSuffix;
        }


        /// <summary>
        /// Get cleaned up "Units" name
        /// </summary>
        /// <param name="name">Incoming name</param>
        /// <returns>Cleaned up "Units" name</returns>
        public static string GetUnitsName(
            string name) {
            return name + ExcelUnitSuffix;
        }


        /// <summary>
        /// Get cleaned up "Row" name
        /// </summary>
        /// <param name="name">Incoming name</param>
        /// <returns>Cleaned up "Row" name</returns>
        public static string GetRowName(
            string name) {
            return name + ExcelRowSuffix;
        }


        /// <summary>
        /// Get cleaned up "Group" column label
        /// </summary>
        /// <returns>Cleaned up "Group" column label</returns>
        public static string GetGroupColumnName() {
            return MakeColumnName(ExcelGroupSuffix);
        }


        /// <summary>
        /// Get cleaned up "Current" column label
        /// </summary>
        /// <returns>Cleaned up "Current" column label</returns>
        public static string GetCurrentColumnName() {
            return MakeColumnName(ExcelCurrentSuffix);
        }


        /// <summary>
        /// Get cleaned up "Target" column label
        /// </summary>
        /// <returns>Cleaned up "Target" column label</returns>
        public static string GetTargetColumnName() {
            return MakeColumnName(ExcelTargetSuffix);
        }


        /// <summary>
        /// Get cleaned up "Units" column label
        /// </summary>
        /// <returns>Cleaned up "Units" column label</returns>
        public static string GetUnitsColumnName() {
            return MakeColumnName(ExcelUnitSuffix);
        }


        /// <summary>
        /// Make a column name
        /// </summary>
        /// <param name="columnRoot">Column root</param>
        /// <returns>Column name</returns>
        private static string MakeColumnName(
            string columnRoot) {
            // Every suffix starts with "_", so the joined string holds "SC__". The Replace
            // collapses that, for example "SC__current_column" becomes "SC_current_column".
            return (NamePrefix + columnRoot + ExcelHeaderSuffix).Replace("__", "_");
        }
    }
}
