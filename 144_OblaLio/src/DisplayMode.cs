/*
 * Three display modes: Comparison, Actual and Expected. Comparison is the default zero value.
 */
namespace OblaLio
{
    internal enum DisplayMode
    {
        Comparison,
        Actual,
        Expected
    }
}
