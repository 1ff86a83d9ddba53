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
    }
}
