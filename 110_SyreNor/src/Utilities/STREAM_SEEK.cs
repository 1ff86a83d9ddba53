namespace SyreNor.Utilities
{
    /// <summary>
    /// Origins for seek calls: start of stream, current position, or end of stream.
    /// </summary>
    internal static class STREAM_SEEK
    {
        public const int SET = 0; //Seek specifier
        public const int CUR = 1; //Seek specifier
        public const int END = 2; //Seek specifier
    }
}
