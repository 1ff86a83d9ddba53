/*
 * Maps each of the eleven ValueType members to the ScriptValueType member of the same name in a
 * single switch, and throws ArgumentOutOfRangeException for any other value.
 */
using System;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    internal static class ValueTypeConverter
    {
        /// <summary>
        /// ValueType is used here as an enum, as the case labels require, not as System.ValueType
        /// from the using directive. A ValueType member added without a case here compiles, but it
        /// throws at run time.
        /// </summary>
        public static ScriptValueType GetInternal(this ValueType type)
        {
            switch (type)
            {
                case ValueType.Angle:
                    return ScriptValueType.Angle;
                case ValueType.Area:
                    return ScriptValueType.Area;
                case ValueType.Double:
                    return ScriptValueType.Double;
                case ValueType.Length:
                    return ScriptValueType.Length;
                case ValueType.PositiveLength:
                    return ScriptValueType.PositiveLength;
                case ValueType.PositiveInteger:
                    return ScriptValueType.PositiveInteger;
                case ValueType.PositiveDouble:
                    return ScriptValueType.PositiveDouble;
                case ValueType.NonNegativeDouble:
                    return ScriptValueType.NonNegativeDouble;
                case ValueType.Percentage:
                    return ScriptValueType.Percentage;
                case ValueType.String:
                    return ScriptValueType.String;
                case ValueType.Volume:
                    return ScriptValueType.Volume;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
