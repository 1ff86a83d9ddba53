/*
 * Parses a SketchUp version name through the base converter and stores the result as the SketchUp
 * export version. It returns false and leaves the setting as it was when the string is null or
 * empty or when conversion or the cast to SketchUpVersion throws.
 */
using System;
using System.Resources;

using OblaLio.Properties;
using OblaLio.TranslatorUtilities;


namespace OblaLio
{
    /// <summary>
    /// Converts to/from strings and sketchUp Version enum values.
    /// </summary>
    internal class SketchUpVersionNameConverter : MappedEnumConverter
    {
        static readonly string V = "V";
        static readonly string Period = ".";
        static readonly string V2021 = "V2021";

        /// <summary>
        /// Returns true only after the setting has been written.
        /// </summary>
        public bool SetSketchUpExportVersionFromString( string versionString )
        {
            if ( string.IsNullOrEmpty( versionString ) )
                return false;

            bool converted;
            try
            {
                // An unknown name or a failed cast throws here and is turned into false below, so
                // the caller gets a result and never an exception.
                var version = (SketchUpVersion)ConvertFromString( versionString );
                UserSettings.Default.FileSettings.SketchUp.ExportVersion = version;
                converted = true;
            }
            catch ( Exception )
            { // conversion error
                converted = false;
            }
            return converted;
        }
    }
}
