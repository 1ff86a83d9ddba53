/*
 * Kind of number a numeric combo holds: plain double, length or angle.
 */
using System;

namespace OblaLio.UserInterface
{
    public enum NumericComboValueType
    {
        Double,
        Length,
        Angle
    }
}
