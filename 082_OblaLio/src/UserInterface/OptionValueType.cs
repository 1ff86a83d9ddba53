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

        // Callers' spellings of members: Distance is a length; Percent is a percentage; the text input's
        // Option*Type spellings: a real range is a percentage (a fraction on a 1..100 slider), a squared
        // real an area (length² suffix), the rest the integer, non-negative double and string. New
        // members are numbered on from TotalPower; the lines are in the order that keeps every member's
        // own name under Mono's Enum.GetName.
        OptionNonNegativeDoubleType = NonNegativeDouble,

        OptionIntType = Integer,

        OptionStringType = String,

        OptionRealRangeType = Percentage,

        Integer = 22,

        Distance = Length,

        LargeDistance = 23,

        ModelDistance = 24,

        OptionSquaredRealType = Area,

        DoubleFixedPoint = 25,

        Ratio = 26,

        Percent = Percentage,

        Diameter = 27,

        Volume = 28,

        // The numeric input's spellings: a positive length, a positive real; a time is its own kind
        // (30: 29 is taken by the non-negative integer).
        LengthPositive = PositiveLength,

        RealNumberPositive = PositiveDouble,

        Time = 30,

        // A positive distance is a positive length; Length2 is the linear snap increment of the align-faces
        // tool, a length.
        PositiveDistance = PositiveLength,

        Length2 = Length,
        // The tool option panels' spellings: lengths (a dimension, a tolerance range, a mesh grid length),
        // plain doubles (a number, any double, a real, a unitless value, a scale in original units), a non-negative
        // double, a positive double (greater than zero), angles (in radians, a positive angle), a
        // percentage without limits, integers (a numeric cut count, a magnitude and a
        // positive count of points).
        Dimension1D = Length,
        Range = Length,
        MesherMeshGridCharacteristicLength = Length,
        Number = Double,
        AnyDouble = Double,
        Real = Double,
        Unitless = Double,
        OriginalUnits = Double,
        RealNonNegative = NonNegativeDouble,
        GreaterThanZero = PositiveDouble,
        Radians = Angle,
        PositiveAngle = Angle,
        PercentWithoutLimits = Percentage,
        Numeric = Integer,
        Magnitude = PositiveInteger,
        PositiveIntegerCount = PositiveInteger,
        // The mesh and analysis panels' spellings: a positive number (and a decimal tolerance, also positive),
        // a floating point number, distances and lengths; a non-negative integer is its own kind after Volume.
        Positive = PositiveDouble,
        DecimalTolerance = PositiveDouble,
        FloatingPoint = Double,
        NumericDistance = Length,
        Length4 = Length,
        AnalysisSecondaryLength = Length,
        NonNegativeInteger = 29,
        // The topology optimization's iteration input: a non-negative whole number.
        NonNegativeUint = NonNegativeInteger,
        // A script text box that names no value type (its value a plain number in the document): a double.
        Document = Double,
    }
}
