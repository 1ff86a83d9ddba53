namespace ZaltaVex.Licensing.v3
{
    internal enum FormResult
    {
        Closed = 6,
        /// <summary>
        /// A high bit meant to be OR'ed onto another result, although the enum is not marked Flags.
        /// </summary>
        DontReshowPanel = 0x80000,
        Failure = 2,
        Incomplete = 3,
        NotShown = 4,
        Retry = 5,
        Success = 1,
        Unknown = 0
    }
}
