/*
 * Decimal separator choices for numbers: none, period, comma or space.
 */
namespace OblaLio.Annotations
{
    public enum NumberDecimalStyle
    {
        None,
        Period,
        Comma,
        Space
    }
}
