/*
 * Eleven value kinds with Angle at 0; inside this namespace the name ValueType means this enum,
 * not System.ValueType.
 */
using System;
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    public enum ValueType
    {
        Angle,
        Area,
        Double,
        Length,
        PositiveLength,
        PositiveInteger,
        PositiveDouble,
        NonNegativeDouble,
        Percentage,
        String,
        Volume
    }
}
