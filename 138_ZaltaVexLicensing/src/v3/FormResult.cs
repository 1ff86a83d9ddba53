namespace ZaltaVex.Licensing.v3
{
    internal enum FormResult
    {
        Closed = 6,
        /// <summary>
        /// The panel has finished; which button ended it is OR'ed on as IncludeAcceptButton or
        /// IncludeCancelButton. Neither combination equals Success, so it never passes a check.
        /// </summary>
        Complete = 7,
        /// <summary>High bit: the panel was ended with its accept (OK) button.</summary>
        IncludeAcceptButton = 0x400000,
        /// <summary>High bit: the panel was ended with its cancel button.</summary>
        IncludeCancelButton = 0x800000,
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
        /// <summary>
        /// Alias of Success: v4 panels return it only after their request or code proved valid.
        /// </summary>
        Valid = Success,
        /// <summary>High bit: the panel validated the licence itself. OR'ed onto Valid.</summary>
        Validated = 0x1000000,
        /// <summary>High bit: the form should go on to its next page. OR'ed onto another result.</summary>
        Next = 0x2000000,
        Unknown = 0
    }
}
