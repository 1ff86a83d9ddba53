namespace ZaltaVex.Licensing.v3
{
    internal enum FormResult
    {
        Closed = 6,
        /// <summary>
        /// A high bit meant to be OR'ed onto another result, although the enum is not marked Flags.
        /// </summary>
        DontReshowPanel = 0x80000,
        /// <summary>High bit: the form is closing and no panel is shown again.</summary>
        QuitForm = 0x100000,
        /// <summary>High bit: the panel's result callback is not called.</summary>
        SkipResultCallback = 0x200000,
        Failure = 2,
        Incomplete = 3,
        NotShown = 4,
        Retry = 5,
        Success = 1,
        Unknown = 0
    }
}
