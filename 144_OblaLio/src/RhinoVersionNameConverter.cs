/*
 * Parses a Rhino version name through the base converter and stores the result as the Rhino export
 * version. It returns false and leaves the setting as it was when the string is null or empty or
 * when conversion or the cast throws.
 */
using System;
using System.Resources;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Converts to/from strings and Rhino Version enum values.
    /// </summary>
    internal class RhinoVersionNameConverter : MappedEnumConverter
    {
        static readonly string V = "V";
        static readonly string Period = ".";

        /// <summary>
        /// Returns true only after the setting has been written.
        /// </summary>
        public bool SetRhinoExportVersionFromString(string versionString)
        {
            if (string.IsNullOrEmpty(versionString))
                return false;

            bool converted;
            try
            {
                // Any exception here, such as an unknown name, is caught below and turned into
                // false.
                var version = (RhinoVersionEnum)ConvertFromString(versionString);
                UserSettings.Default.FileSettings.Rhino.ExportVersion = version;
                converted = true;
            }
            catch (Exception)
            { // conversion error
                converted = false;
            }
            return converted;
        }
    }
}
