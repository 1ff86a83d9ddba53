/*
 * Validation outcomes. Valid is 4, so a zero-initialised value reads as Invalid.
 */
namespace ZaltaVex.Licensing.v3
{
    internal enum ValidationResult
    {
        Canceled = 1,
        Invalid = 0,
        Retry = 2,
        Valid = 4
    }
}
