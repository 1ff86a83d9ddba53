using OblaLio;
using System;

namespace OblaLio.Api.V20.Scripting.Helpers
{
    /// <summary>
    /// Maps the host value types onto the script value types one to one; any value not listed
    /// throws instead of falling back to a default.
    /// </summary>
    internal static class ValueTypeConverter
    {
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
                // A new host value type lands here and throws until a case is added for it.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
