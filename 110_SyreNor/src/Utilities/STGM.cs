/*
 * Storage mode flags combined by bitwise OR; READ is zero and adds nothing.
 */
namespace SyreNor.Utilities
{
    internal static class STGM
    {
        public const ulong READ = 0;
        public const ulong CREATE = 0x00001000;
        public const ulong READWRITE = 0x00000002;
        public const ulong SHARE_EXCLUSIVE = 0x00000010;
    }
}
