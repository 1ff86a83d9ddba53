using System;
using System.Resources;

using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Converts to/from strings and Jt Import Config file units enum values.
    /// </summary>
    internal class JtkConfigFileUnitsConverter : MappedEnumConverter
    {
        /// <summary>
        /// Returns false for null or empty text. If the conversion or the cast throws, the
        /// exception is caught, false is returned and the stored units stay unchanged.
        /// </summary>
        public bool SetJtkConfigFileUnitsFromString(string units)
        {
            if (string.IsNullOrEmpty(units))
                return false;

            bool converted;
            try
            {
                UserSettings.Default.FileSettings.JT.JtkConfigFileUnits = (JtkConfigFileUnits)ConvertFromString(units);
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
