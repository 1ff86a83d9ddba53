/*
 * Turns a version string into a CatiaV5Version through the inherited mapped-enum conversion and,
 * on success, stores it as the export version in user settings. Success or failure is reported as
 * a bool rather than an exception.
 */
using System;

namespace OblaLio
{
    class CatiaVersionNameConverter : MappedEnumConverter
    {
        /// <summary>
        /// Null or empty input returns false at once. A string the converter rejects, or a result
        /// that fails the cast, throws before the assignment, so the old setting stays and false is
        /// returned.
        /// </summary>
        public bool SetCatiaExportVersionFromString(string versionString)
        {
            if (string.IsNullOrEmpty(versionString))
            {
                return false;
            }

            bool retVal = false;
            try
            {
                CatiaV5Version version = (CatiaV5Version)ConvertFromString(versionString);
                UserSettings.Default.FileSettings.Catia.ExportVersion = version;
                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }

            return retVal;
        }

        static readonly string V = "V";
        static readonly string R = "R";
    }
}
