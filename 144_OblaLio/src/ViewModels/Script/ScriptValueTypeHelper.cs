/*
 * Converts between the script's value types and the published unit kinds. Eleven values map one to
 * one, mostly by the same name. DoubleGreaterThanZero maps to PositiveDouble and
 * DoubleGreaterThanOrEqualToZero to NonNegativeDouble. The two directions treat unmatched values
 * differently, as noted on each method.
 */
using Oblalio.Scripting;

namespace OblaLio.ViewModels.Script
{
    internal static class ScriptValueTypeHelper
    {
        /// <summary>
        /// A null type gives None, and so does any value type not listed. Such a type round-trips
        /// to null, because GetInternal maps None to null.
        /// </summary>
        public static PublishedUnits GetExternal(this ScriptValueType? units)
        {
            if (!units.HasValue)
            {
                return PublishedUnits.None;
            }

            switch (units)
            {
                case ScriptValueType.Length:
                    return PublishedUnits.Length;
                case ScriptValueType.Area:
                    return PublishedUnits.Area;
                case ScriptValueType.Volume:
                    return PublishedUnits.Volume;
                case ScriptValueType.Angle:
                    return PublishedUnits.Angle;
                case ScriptValueType.Percentage:
                    return PublishedUnits.Percentage;
                case ScriptValueType.Curvature:
                    return PublishedUnits.Curvature;
                case ScriptValueType.Double:
                    return PublishedUnits.Double;
                case ScriptValueType.PositiveLength:
                    return PublishedUnits.PositiveLength;
                case ScriptValueType.PositiveInteger:
                    return PublishedUnits.PositiveInteger;
                case ScriptValueType.DoubleGreaterThanZero:
                    return PublishedUnits.PositiveDouble;
                case ScriptValueType.DoubleGreaterThanOrEqualToZero:
                    return PublishedUnits.NonNegativeDouble;
            }

            // Reached by every value type not matched in the switch.
            return PublishedUnits.None;
        }

        /// <summary>
        /// None gives null, and each listed unit gives its value type. Any other unit value throws
        /// ArgumentOutOfRangeException, unlike GetExternal, which falls back to None.
        /// </summary>
        public static ScriptValueType? GetInternal(this PublishedUnits units)
        {
            switch (units)
            {
                case PublishedUnits.Length:
                    return ScriptValueType.Length;
                case PublishedUnits.Area:
                    return ScriptValueType.Area;
                case PublishedUnits.Volume:
                    return ScriptValueType.Volume;
                case PublishedUnits.Angle:
                    return ScriptValueType.Angle;
                case PublishedUnits.Percentage:
                    return ScriptValueType.Percentage;
                case PublishedUnits.Curvature:
                    return ScriptValueType.Curvature;
                case PublishedUnits.Double:
                    return ScriptValueType.Double;
                case PublishedUnits.PositiveLength:
                    return ScriptValueType.PositiveLength;
                case PublishedUnits.PositiveInteger:
                    return ScriptValueType.PositiveInteger;
                case PublishedUnits.PositiveDouble:
                    return ScriptValueType.DoubleGreaterThanZero;
                case PublishedUnits.NonNegativeDouble:
                    return ScriptValueType.DoubleGreaterThanOrEqualToZero;
                case PublishedUnits.None:
                    return null;
            }

            throw new System.ArgumentOutOfRangeException(nameof(units), units, null);
        }
    }
}
