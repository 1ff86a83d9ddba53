/*
 * Holds seek-origin codes for stream positioning: from the start, the current position, or the
 * end.
 */
namespace SyreNor.Utilities
{
    static class STREAM_SEEK
    {
        public const int SET = 0;
        public const int CUR = 1;
        public const int END = 2;
    }
}
