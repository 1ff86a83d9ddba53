/*
 * Reads and writes named properties of a settings object by reflection, with length values
 * formatted and parsed in the given units. Setting a length sends the text through LengthConverter
 * and SetPropertyWithConversion, which pass the converted value to SetPropertyValue. Reading uses
 * a getter delegate obtained from TypeHelper. Conversion failures surface as FormatException.
 */
using System;

namespace OblaLio
{
    static class SettingsHelper
    {
        public static string GetLengthProperty(object settingsObject, string name, OblaLio.Numeric.IUnits units)
        {
            // The named property is read as a double before being formatted in the given units.
            return OblaLio.Numeric.Length.Format(GetPropertyValue<double>(settingsObject, name), units, false);
        }

        public static void SetLengthProperty(object settingsObject, string name, string value, OblaLio.Numeric.IUnits units)
        {
            SetPropertyWithConversion<double>(settingsObject, name, value, units, LengthConverter);
        }

        private static double LengthConverter(string value, OblaLio.Numeric.IUnits units)
        {
            double length;
            // Parse signals failure through its return value, and that failure becomes a
            // FormatException quoting the rejected text.
            if (!OblaLio.Numeric.Length.Parse(value, units, out length))
                throw new FormatException(string.Format(Properties.Resources.InvalidValueFormatString, value));
            return length;
        }

        public delegate T SettingsPropertyConverter<T>(string value, OblaLio.Numeric.IUnits units);

        public static void SetPropertyWithConversion<T>(
            object settingsObject, string name, string value, OblaLio.Numeric.IUnits units, SettingsPropertyConverter<T> converter)
        {
            while (true)
            {
                // Null or empty text leaves the property untouched and never calls the converter.
                if (string.IsNullOrEmpty(value))
                    break;
                try
                {
                    T obj = converter(value, units);
                    SetPropertyValue(settingsObject, name, obj);
                }
                catch (FormatException formatException)
                {
                    // Format errors from the converter pass through unchanged; any other exception
                    // is replaced by a FormatException that names the property and drops the
                    // original details.
                    throw;
                }
                catch (Exception ex)
                {
                    throw new FormatException(string.Format(Properties.Resources.ErrorSettingPropertyValue, name));
                }
                break;
            }
        }

        public static T GetPropertyValue<T>(object settingsObject, string name)
        {
            var memberOrIndex = TypeHelper.GetMemberGetDelegate<T>(settingsObject, name);
            return memberOrIndex();
        }

        public static bool SetPropertyValue<T>(object settingsObject, string name, T value)
        {
            bool bSucceeded;
            while (true)
            {
                Type type = settingsObject.GetType();
                try
                {
                    // The lookup needs a property whose type matches T exactly; a missing or
                    // read-only property, or a throwing setter, gives false rather than an
                    // exception.
                    var propInfo = type.GetProperty(name, typeof(T));
                    if (propInfo == null || !propInfo.CanWrite)
                        throw new Exception();
                    propInfo.SetValue(settingsObject, (object)value, (object[])null);
                    bSucceeded = true;
                }
                catch (Exception ex)
                {
                    bSucceeded = false;
                }
                break;
            }
            return bSucceeded;
        }
    }
}
