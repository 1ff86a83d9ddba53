/*
 * Log levels in declared order, from Off at zero up to VerboseLevel2.
 */
namespace OblaLio
{
    internal enum ApolloLogLevel
    {
        Off,
        Error,
        Warning,
        Note,
        VerboseLevel1,
        VerboseLevel2
    }
}
