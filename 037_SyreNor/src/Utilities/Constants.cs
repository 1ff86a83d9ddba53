/*
 * Holds INT_EXT_FILE_DELIMITER as a const, so its value is copied into the code that uses it at
 * compile time.
 */
namespace SyreNor.Utilities
{
    static class Constants
    {
        public const string INT_EXT_FILE_DELIMITER = "@#$%=";
    }
}
