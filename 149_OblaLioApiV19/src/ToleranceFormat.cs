/*
 * Tolerance display formats, with None as the zero default.
 */
namespace OblaLio.Api.V19
{
    public enum ToleranceFormat
    {
        None,
        Basic,
        StackedLimits,
        StackedTolerances,
        PlusMinus,
        Minimum,
        Maximum
    }
}
