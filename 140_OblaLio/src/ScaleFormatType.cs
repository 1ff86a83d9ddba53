/*
 * Sets the scale text format: decimal, fractional, or fractional with a divider.
 */
using System;

namespace OblaLio
{
    public enum ScaleFormatType
    {
        Decimal = 0,
        Fractional = 1,
        FractionalWithDivider = 2,
    }
}
