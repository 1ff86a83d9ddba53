/*
 * Holds Windows STGM storage-mode flag values, meant to be combined with bitwise OR.
 */
namespace SyreNor.Utilities
{
    static class STGM
    {
        /// <summary>
        /// Zero, so it sets no bit when combined.
        /// </summary>
        public const ulong READ = 0x00000000;
        public const ulong CREATE = 0x00001000;
        public const ulong READWRITE = 0x00000002;
        public const ulong SHARE_EXCLUSIVE = 0x00000010;
    }
}
