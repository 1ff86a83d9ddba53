/*
 * Holds one delimiter string, defined once so callers share the same text.
 */
namespace SyreNor.Utilities
{
    static class Constants
    {
        public const string INT_EXT_FILE_DELIMITER = "@#$%=";
    }
}
