namespace OblaLio.Journal
{
    /// <summary>
    /// The outcome of replaying a journal (or one of its steps, parses and validations).
    /// Success is 0; the spellings of a success (Ok, ParseSuccessful, Exact) are aliases of it.
    /// </summary>
    public enum ReplayOutcome
    {
        Success = 0,
        Ok = Success,
        ParseSuccessful = Success,
        Exact = Success,
        Error = 1,
        BasicError = 2,
        UnknownError = 3,
        Failure = 4,
        Failed = Failure,
        Exception = 5,
        ExceptionError = Exception,
        ParseError = 6,
        JournalParseError = 7,
        ReplayValidationFailure = 8,
        ValidationError = 9,
        ValidationFileNotFound = 10,
        VerificationFailed = 11,
        Diverged = 12,
        SuspendedJournal = 13,
        JournalInterrupt = 14,
        InnerInterrupt = 15,
        CleanStopRequested = 16,
        NoReader = 17,
        NoReplayFile = 18,
        MissingFile = 19,
        FileNotFound = MissingFile,
        JournalMissingFileError = 20,
        ObsoleteCommand = 21,
        LicenseError = 22,
        ConfigStartFailure = 23,
        Break = 24,
        BreakPointHit = Break,
        CannotRunInReadonlyMode = 25,
        AssertFailed = 26,
    }
}
