/*
 * Holds one shared delimiter, matched as the full five-character sequence.
 */
namespace SyreNor.Utilities
{
    internal static class Constants
    {
        public const string INT_EXT_FILE_DELIMITER = "@#$%=";
    }
}
