/*
 * Extension method that turns the scripting ValueType into the internal ScriptValueType by
 * matching each member to the one with the same name, covering eleven kinds from Angle to Volume,
 * so callers can write type.GetInternal().
 */
using System;

namespace OblaLio.Api.V16.Scripting.Helpers
{
	internal static class ValueTypeConverter
	{
		public static OblaLio.ScriptValueType GetInternal(this ValueType type)
		{
            switch (type)
            {
                case ValueType.Angle:
                    return OblaLio.ScriptValueType.Angle;
                case ValueType.Area:
                    return OblaLio.ScriptValueType.Area;
                case ValueType.Double:
                    return OblaLio.ScriptValueType.Double;
                case ValueType.Length:
                    return OblaLio.ScriptValueType.Length;
                case ValueType.PositiveLength:
                    return OblaLio.ScriptValueType.PositiveLength;
                case ValueType.PositiveInteger:
                    return OblaLio.ScriptValueType.PositiveInteger;
                case ValueType.PositiveDouble:
                    return OblaLio.ScriptValueType.PositiveDouble;
                case ValueType.NonNegativeDouble:
                    return OblaLio.ScriptValueType.NonNegativeDouble;
                case ValueType.Percentage:
                    return OblaLio.ScriptValueType.Percentage;
                case ValueType.String:
                    return OblaLio.ScriptValueType.String;
                case ValueType.Volume:
                    return OblaLio.ScriptValueType.Volume;
                // Any ValueType without a case here, including an undefined cast integer, throws
                // ArgumentOutOfRangeException naming the parameter "type" and carrying the bad
                // value, rather than falling back to a default; a new ValueType member needs its
                // own case added.
                default:
                    {
                        throw new System.ArgumentOutOfRangeException("type", type, null);
                    }
            }
        }
	}
}
