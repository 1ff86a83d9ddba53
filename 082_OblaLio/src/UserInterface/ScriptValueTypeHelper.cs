using System;

namespace OblaLio.UserInterface
{
    ///<summary>
    /// Extension methods for the ValueType conversion.
    ///</summary>
    public static class ScriptValueTypeHelper
    {
        /// <summary>
        /// Maps the Scripting API value type to the internal API value type.
        /// </summary>
        /// <param name="type">Scripting API value type.</param>
        /// <returns>Internal API value type.</returns>
        public static OptionValueType GetInternal(this ScriptValueType type)
        {
            // Any scripting value without a case here, including undefined enum values, becomes
            // Length rather than causing an exception.
            switch (type)
            {
                case ScriptValueType.Custom:
                    return OptionValueType.Custom;
                case ScriptValueType.Frequency:
                    return OptionValueType.Frequency;
                case ScriptValueType.HeatFluxDensity:
                    return OptionValueType.HeatFluxDensity;
                case ScriptValueType.Length:
                    return OptionValueType.Length;
                case ScriptValueType.Mass:
                    return OptionValueType.Mass;
                case ScriptValueType.None:
                    return OptionValueType.None;
                case ScriptValueType.Speed:
                    return OptionValueType.Speed;
                case ScriptValueType.Temperature:
                    return OptionValueType.Temperature;
                case ScriptValueType.ThermalHeatGeneration:
                    return OptionValueType.ThermalHeatGeneration;
                case ScriptValueType.ThermalHeatTransferCoefficient:
                    return OptionValueType.ThermalHeatTransferCoefficient;
                case ScriptValueType.TotalPower:
                    return OptionValueType.TotalPower;
                default:
                    // Unmatched values fall back to Length, so Length also results from values
                    // that were never Length.
                    return OptionValueType.Length;
            }
        }

        /// <summary>
        /// Maps the internal API value type to Scripting API value type. 
        /// </summary>
        /// <param name="type">Internal API value type.</param>
        /// <returns>Scripting API value type.</returns>
        public static ScriptValueType GetInternal(this OptionValueType type)
        {
            // Despite the name, this maps in the other direction, from the internal type to the
            // scripting type. Unlike the method above, it throws on an unmatched value, so a new
            // OptionValueType member needs a case here.
            switch (type)
            {
                case OptionValueType.Custom:
                    return ScriptValueType.Custom;
                case OptionValueType.Frequency:
                    return ScriptValueType.Frequency;
                case OptionValueType.HeatFluxDensity:
                    return ScriptValueType.HeatFluxDensity;
                case OptionValueType.Length:
                    return ScriptValueType.Length;
                case OptionValueType.Mass:
                    return ScriptValueType.Mass;
                case OptionValueType.None:
                    return ScriptValueType.None;
                case OptionValueType.Speed:
                    return ScriptValueType.Speed;
                case OptionValueType.Temperature:
                    return ScriptValueType.Temperature;
                case OptionValueType.ThermalHeatGeneration:
                    return ScriptValueType.ThermalHeatGeneration;
                case OptionValueType.ThermalHeatTransferCoefficient:
                    return ScriptValueType.ThermalHeatTransferCoefficient;
                case OptionValueType.TotalPower:
                    return ScriptValueType.TotalPower;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Maps the value type of an option (the OblaLio enumeration a dimension's unit is given in)
        /// to the Scripting API value type of the same kind: the kinds of one name map to each other;
        /// the variants of an angle, a length, a number, a whole number and a text map to the
        /// plain kind. As the method above, an unmatched value throws.
        /// </summary>
        /// <param name="type">Option value type.</param>
        /// <returns>Scripting API value type.</returns>
        public static ScriptValueType GetInternal(this OblaLio.OptionValueType type)
        {
            switch (type)
            {
                case OblaLio.OptionValueType.Angle:
                case OblaLio.OptionValueType.AngleWithDropDown:
                case OblaLio.OptionValueType.LengthAngular:
                    return ScriptValueType.Angle;
                case OblaLio.OptionValueType.Area:
                    return ScriptValueType.Area;
                case OblaLio.OptionValueType.Curvature:
                    return ScriptValueType.Curvature;
                case OblaLio.OptionValueType.Double:
                case OblaLio.OptionValueType.DoubleParseUnits:
                case OblaLio.OptionValueType.DoubleFixedPoint:
                case OblaLio.OptionValueType.ClampedDoubleSlider:
                case OblaLio.OptionValueType.ClampedDoubleScrollField:
                case OblaLio.OptionValueType.Ratio:
                    return ScriptValueType.Double;
                case OblaLio.OptionValueType.Length:
                case OblaLio.OptionValueType.LargeDistance:
                case OblaLio.OptionValueType.ModelDistance:
                case OblaLio.OptionValueType.CoordinatePosition:
                    return ScriptValueType.Length;
                case OblaLio.OptionValueType.PositiveLength:
                    return ScriptValueType.PositiveLength;
                case OblaLio.OptionValueType.PositiveInteger:
                    return ScriptValueType.PositiveInteger;
                case OblaLio.OptionValueType.PositiveDouble:
                    return ScriptValueType.PositiveDouble;
                case OblaLio.OptionValueType.NonNegativeDouble:
                    return ScriptValueType.NonNegativeDouble;
                case OblaLio.OptionValueType.Percentage:
                    return ScriptValueType.Percentage;
                case OblaLio.OptionValueType.String:
                case OblaLio.OptionValueType.NoneString:
                    return ScriptValueType.String;
                case OblaLio.OptionValueType.Volume:
                    return ScriptValueType.Volume;
                case OblaLio.OptionValueType.Mass:
                    return ScriptValueType.Mass;
                case OblaLio.OptionValueType.Boolean:
                    return ScriptValueType.Boolean;
                case OblaLio.OptionValueType.Int:
                case OblaLio.OptionValueType.ClampedIntSlider:
                case OblaLio.OptionValueType.ClampedIntScrollField:
                    return ScriptValueType.Integer;
                case OblaLio.OptionValueType.Int64:
                    return ScriptValueType.Int64;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
