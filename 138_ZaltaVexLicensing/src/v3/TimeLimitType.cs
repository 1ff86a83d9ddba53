/*
 * Four kinds of time limit, numbered 0 to 3 from AtATime to SpecificDate.
 */
namespace ZaltaVex.Licensing.v3
{
    internal enum TimeLimitType
    {
        AtATime,
        Cumulative,
        FromFirstUse,
        SpecificDate
    }
}
