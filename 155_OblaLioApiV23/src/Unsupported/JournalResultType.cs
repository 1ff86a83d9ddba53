
namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Outcomes of running a journal; only Success is zero.
    /// </summary>
    public enum JournalResultType
    {
        Success = 0,
        Failure = 1,
        FileNotFound = 2,
        ParseError = 3,
        ValidationError = 4,
        ExceptionError = 5,
        BreakPointHit = 6,
        ConfigStartFailure = 7
    }
}
