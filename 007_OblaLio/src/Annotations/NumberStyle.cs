/*
 * Number format kinds; None, value zero, is the default.
 */
namespace OblaLio.Annotations
{
    public enum NumberStyle
    {
        None,
        Currency,
        Decimal,
        Exponent,
        Fixed,
        Number,
        Percent,
    }
}
