/*
 * Holds a named numeric parameter with its value in model units and in user units, and the
 * part-manager parameter type. Replay and group parameters take that type from a dimension type,
 * while part-specific ones take it directly with min and max bounds. All conversions go through
 * the static helpers. For length, double and degree types these read the active window's unit
 * factor at the time of the call, so a window must be active when such an instance is built.
 */
using Group = OblaLio.Api.V18.Group;
using ReplayParameter = OblaLio.Api.V18.ReplayParameter;
using Window = OblaLio.Api.V18.Window;
using DimensionType = OblaLio.Api.V18.DimensionType;

namespace SyreNor.TransferObjects
{
    internal class TransferParameter
    {
        /// <summary>
        /// Values arrive in model units: the user value is scaled up by the active window's unit
        /// factor, and the model value is kept as given.
        /// </summary>
        protected TransferParameter(ReplayParameter parameter, DimensionType dimType, double dimValue)
        {
            Name = parameter.Name;
            DimType = dimType;
            ParamType = GetParameterType(DimType);
            DimUserValue = GetUserUnitValue(ParamType, dimValue);
            DimModelValue = dimValue;
            IsPartSpecificParameter = false;
        }

        /// <summary>
        /// Keeps the group privately and takes its name. No bounds are given, so MaxValue and
        /// MinValue stay at 0 and IsPartSpecificParameter is false.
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
        /// The only constructor that sets bounds and marks the parameter as part-specific. Both
        /// values come from the same input through opposite conversions. With a length factor of
        /// 1000, value 2 gives DimUserValue 2000 and DimModelValue 0.002.
        /// </summary>
        public TransferParameter(string name, Melmedex.Common.Interop.DSPartMgr.eParameterType parameterType, double value, double minValue, double maxValue)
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

        public Melmedex.Common.Interop.DSPartMgr.eParameterType ParamType { get; private set; }

        public double DimUserValue { get; private set; }

        public double DimModelValue { get; private set; }

        public bool IsPartSpecificParameter { get; private set; }

        public double PartValue { get; private set; }

        public double MaxValue { get; private set; }

        public double MinValue { get; private set; }

        /// <summary>
        /// Diameter maps to the plain length type and Radius to the radius length type. Generic and
        /// every unlisted type fall to the double type, which the converters still scale by the
        /// length factor.
        /// </summary>
        public static Melmedex.Common.Interop.DSPartMgr.eParameterType GetParameterType(DimensionType dimType)
        {
            switch (dimType)
            {
                case DimensionType.Ang:
                    return Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPDegreeType;
                case DimensionType.Diameter:
                    return Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPLengthType;
                case DimensionType.Radius:
                    return Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPLengthRadiusType;
                case DimensionType.TangentOpen:
                    return Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPIntegerType;
                case DimensionType.YesNo:
                    return Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPYesNoType;
                case DimensionType.Generic:
                default:
                    return Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPDoubleType;
            }
        }

        /// <summary>
        /// Divides by the window's length or angle factor, the inverse of GetUserUnitValue. For
        /// example, 5000 with factor 1000 gives 5. Integer values pass through here untruncated,
        /// and YesNo and other types come back unchanged.
        /// </summary>
        public static double GetModelUnitValue(Melmedex.Common.Interop.DSPartMgr.eParameterType paramType, double userValue)
        {
            switch (paramType)
            {
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPDoubleType:
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPLengthRadiusType:
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPLengthType:
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPOffsetType:
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPReverseOffsetType:
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPReverseOffsetPositionType:
                    return userValue / Window.ActiveWindow.Units.Length.ConversionFactor;
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPDegreeType:
                    return userValue / Window.ActiveWindow.Units.Angle.ConversionFactor;
                default:
                    return userValue;
            }
        }

        /// <summary>
        /// Multiplies by the window's length or angle factor. The integer type is truncated toward
        /// zero, so 2.9 becomes 2 and -2.9 becomes -2. YesNo and other types come back unchanged.
        /// </summary>
        public static double GetUserUnitValue(Melmedex.Common.Interop.DSPartMgr.eParameterType paramType, double modelValue)
        {
            switch (paramType)
            {
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPDoubleType:
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPLengthRadiusType:
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPLengthType:
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPOffsetType:
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPReverseOffsetType:
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPReverseOffsetPositionType:
                    return modelValue * Window.ActiveWindow.Units.Length.ConversionFactor;
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPDegreeType:
                    return modelValue * Window.ActiveWindow.Units.Angle.ConversionFactor;
                case Melmedex.Common.Interop.DSPartMgr.eParameterType.eDPIntegerType:
                    return (int)modelValue;
                default:
                    return modelValue;
            }
        }
    }
}
