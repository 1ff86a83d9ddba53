/*
 * Builds user-facing messages about suspended objects and values, enum values from a later
 * version, and files that cannot be read, by filling resource format strings.
 */
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Helper class for building messages about downgrading geometry objects.
    /// </summary>
    public static class DowngradeMessageHelper
    {
        public static string FormatObjectsSuspended(int numObjects)
        {
            // Only a count of exactly 1 picks the singular text; 0, 2 and every other number go
            // into the plural format.
            return numObjects == 1
                ? Resources.OneObjectSuspended
                : string.Format(Resources.ManyObjectsSuspended, numObjects);
        }

        public static string FormatValuesSuspended(int numValues)
        {
            return numValues == 1 ? Resources.OneValueSuspended : string.Format(Resources.ManyValuesSuspended, numValues);
        }

        private static string GetDisplayName<T>(ExtensibleEnum<T> value) where T : struct
        {
            // Returns the first name from the split serialized form, or an empty string when the
            // split yields none.
            var names = ExtensibleEnum<T>.SplitName(value.Serialize());
            for (int i = 0; i < names.Length; i++)
            {
                return names[i];
            }

            return string.Empty;
        }

        public static string FormatFutureEnumValue<T>(ExtensibleEnum<T> value) where T : struct
        {
            return string.Format(Resources.FutureEnumValue, GetDisplayName(value));
        }

        public static string FormatFutureFileGeometryError(string file)
        {
            return string.Format(Resources.FutureFileGeometryError, file);
        }

        public static string FormatIncompatibleFileError(string version)
        {
            return string.Format(Resources.IncompatibleFileError, version);
        }
    }
}
