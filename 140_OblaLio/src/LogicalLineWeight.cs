/*
 * Names the line weights from None (0) to Thick (3), followed by two combined weights.
 */
namespace OblaLio
{
    public enum LogicalLineWeight
    {
        None = 0,
        Thin = 1,
        Medium = 2,
        Thick = 3,
        ThickEmptyThick = 4,
        ThickThinThick = 5,
    }
}
