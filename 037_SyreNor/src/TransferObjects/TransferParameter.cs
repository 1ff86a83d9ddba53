/*
 * Holds a named parameter together with its dimension type, its target parameter type, and its
 * value in both model units and the active window's user units. The parameter type is derived from
 * the dimension type by GetParameterType, except in the part-specific constructor, which is given
 * one directly. The static converters scale lengths and angles by the active window's conversion
 * factors, truncate integers when converting to user units, and pass other types through
 * unchanged. They read Window.ActiveWindow, so an active window is needed when a length or angle
 * value is converted.
 */
namespace SyreNor.TransferObjects
{
    using OblaLio.Api.V23;

    using DSPartMgrTypesLib = Melmedex.Common.Interop.DSPartMgrTypes;

    /// <summary>
    /// Class that stores parameter information for delivering to Discovery
    /// </summary>
    internal class TransferParameter
    {
        /// <summary>
        /// Protected, so it is reached only through a derived class such as
        /// TransferReplayParameter; no Group is stored on this path.
        /// </summary>
        protected TransferParameter(ReplayParameter parameter, DimensionType dimType, double dimValue)
        {
            Name = parameter.Name;
            DimType = dimType;
            ParamType = GetParameterType(DimType);

            // The value arrives in model units; the user value is read from the active window units
            // at construction, so it fixes whatever units were current then.
            DimUserValue = GetUserUnitValue(ParamType, dimValue);
            DimModelValue = dimValue;

            IsPartSpecificParameter = false;
        }

        /// <summary>
        /// Same as the replay path, but keeps the Group and takes its name.
        /// </summary>
        public TransferParameter(Group group, DimensionType dimType, double dimValue)
        {
            Group = group;
            Name = group.Name;
            DimType = dimType;
            ParamType = GetParameterType(DimType);

            DimUserValue = GetUserUnitValue(ParamType, dimValue);
            DimModelValue = dimValue;

            IsPartSpecificParameter = false;
        }

        /// <summary>
        /// The one value is converted both ways: with a length factor of 1000, value 2 gives
        /// DimUserValue 2000 and DimModelValue 0.002. DimType stays at its default and the min and
        /// max are stored unconverted.
        /// </summary>
        public TransferParameter(string name, DSPartMgrTypesLib.eParameterType parameterType, double value, double minValue, double maxValue)
        {
            Name = name;
            ParamType = parameterType;

            DimUserValue = GetUserUnitValue(ParamType, value);
            DimModelValue = GetModelUnitValue(ParamType, value);

            MaxValue = maxValue;
            MinValue = minValue;

            IsPartSpecificParameter = true;
        }

        private Group Group { get; set; }
        public string Name { get; private set; }
        public DimensionType DimType { get; private set; }
        public DSPartMgrTypesLib.eParameterType ParamType { get; private set; }
        public double DimUserValue { get; private set; }
        public double DimModelValue { get; private set; }
        public bool IsPartSpecificParameter { get; private set; }
        public double PartValue { get; private set; }
        public double MaxValue { get; private set; }
        public double MinValue { get; private set; }

        /// <summary>
        /// Gets the ACT parameter type associated with the OblaLio parameter type
        /// </summary>
        /// <param name="dimType">The OblaLio parameter type</param>
        public static DSPartMgrTypesLib.eParameterType GetParameterType(DimensionType dimType)
        {
            // Dimension types not listed fall to eLength, the same as DistanceDimension.
            switch (dimType)
            {
                case DimensionType.RadiusDimension:
                    return DSPartMgrTypesLib.eParameterType.ePositiveLength;
                case DimensionType.DiameterDimension:
                    return DSPartMgrTypesLib.eParameterType.eNonNegativeLength;
                case DimensionType.AngleDimension:
                    return DSPartMgrTypesLib.eParameterType.eAngle;
                case DimensionType.DistanceDimension:
                    return DSPartMgrTypesLib.eParameterType.eLength;
                case DimensionType.GapDimension:
                    return DSPartMgrTypesLib.eParameterType.eDimensionlessDouble;
                case DimensionType.CountDimension:
                    return DSPartMgrTypesLib.eParameterType.eInt;
                default:
                    return DSPartMgrTypesLib.eParameterType.eLength;
            }
        }

        /// <summary>
        /// Gets the model unit value for a parameter
        /// </summary>
        /// <param name="paramType">The ACT parameter type</param>
        /// <param name="userValue">The user unit value</param>
        public static double GetModelUnitValue(DSPartMgrTypesLib.eParameterType paramType, double userValue)
        {
            // Divides by the conversion factor, the inverse of GetUserUnitValue: with a length
            // factor of 1000, 5 becomes 0.005. Integers are not truncated here.
            switch (paramType)
            {
                case DSPartMgrTypesLib.eParameterType.eLength:
                case DSPartMgrTypesLib.eParameterType.eNonNegativeLength:
                case DSPartMgrTypesLib.eParameterType.ePositiveLength:
                case DSPartMgrTypesLib.eParameterType.eLengthVector:
                case DSPartMgrTypesLib.eParameterType.eDesignPoint:
                case DSPartMgrTypesLib.eParameterType.ePointCoordinate:
                    return userValue / Window.ActiveWindow.Units.Length.ConversionFactor;

                case DSPartMgrTypesLib.eParameterType.eAngle:
                    return userValue / Window.ActiveWindow.Units.Angle.ConversionFactor;

                default:
                    return userValue;
            }
        }

        /// <summary>
        /// Gets the user unit value for a parameter
        /// </summary>
        /// <param name="paramType">The ACT parameter type</param>
        /// <param name="modelValue">The model unit value</param>
        public static double GetUserUnitValue(DSPartMgrTypesLib.eParameterType paramType, double modelValue)
        {
            // Multiplies by the conversion factor. eInt values are cast to int, which truncates
            // toward zero, so 3.7 becomes 3.
            switch (paramType)
            {
                case DSPartMgrTypesLib.eParameterType.eLength:
                case DSPartMgrTypesLib.eParameterType.eNonNegativeLength:
                case DSPartMgrTypesLib.eParameterType.ePositiveLength:
                case DSPartMgrTypesLib.eParameterType.eLengthVector:
                case DSPartMgrTypesLib.eParameterType.eDesignPoint:
                case DSPartMgrTypesLib.eParameterType.ePointCoordinate:
                    return modelValue * Window.ActiveWindow.Units.Length.ConversionFactor;

                case DSPartMgrTypesLib.eParameterType.eAngle:
                    return modelValue * Window.ActiveWindow.Units.Angle.ConversionFactor;

                case DSPartMgrTypesLib.eParameterType.eInt:
                    return (int)modelValue;

                default:
                    return modelValue;
            }
        }
    }
}
