using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Determines which editor and validation should be used for an Option
    /// </summary>
    public enum OptionValueType
    {
        Angle,

        Area,

        Curvature,

        DoubleParseUnits,

        Double,

        Length,

        PositiveLength,

        PositiveInteger,
        
        PositiveDouble,

        NonNegativeDouble,

        Percentage,

        String,

        None,

        Custom,

        Mass,

        Speed,

        Frequency,

        Temperature,

        HeatFluxDensity,

        ThermalHeatGeneration,

        ThermalHeatTransferCoefficient,

        TotalPower,
    }
}
