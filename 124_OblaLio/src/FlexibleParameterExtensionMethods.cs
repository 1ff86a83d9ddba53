using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// Helper methods for working with specific parameter types of IObjectWithFlexibleParameters<TEnum>
    /// </summary>
    internal static class FlexibleParameterExtensionMethods
    {
        #region double valued

        /// <summary>
        /// Get a double value of a given enum type
        /// </summary>
        public static double? GetLengthValue<TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType)
            where TEnum : struct => GetNumericValue<FlexibleLengthParameterValue, TEnum>(meshControl, paramType);

        /// <summary>
        /// Sets a double value of a given enum type
        /// </summary>
        public static void SetLengthValue<TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType,
            double? value)
            where TEnum : struct
        {
            // Passing null removes the parameter, so "unset" and "absent" are the same state.
            if (value.HasValue)
                meshControl.SetParameter(paramType, new FlexibleLengthParameterValue(value.Value));
            else
                meshControl.RemoveParameter(paramType);
        }

        /// <summary>
        /// Gets the value of a specific enum type as an angle
        /// </summary>
        public static double? TryGetAngleValue<TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType)
            where TEnum : struct =>
            GetNumericValue<FlexibleAngleParameterValue, TEnum>(meshControl, paramType);

        /// <summary>
        /// Sets the value of a specific enum type as an angle
        /// </summary>
        public static void SetAngleValue<TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType,
            double? value)
            where TEnum : struct
        {
            if (value.HasValue)
                meshControl.SetParameter(paramType, new FlexibleAngleParameterValue(value.Value));
            else
                meshControl.RemoveParameter(paramType);
        }

        /// <summary>
        /// Gets the value of a specific enum type a an unitless number
        /// </summary>
        public static double? TryGetDoubleValue<TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType)
            where TEnum : struct => GetNumericValue<FlexibleDoubleParameterValue, TEnum>(meshControl, paramType);

        /// <summary>
        /// Sets the value of a specific enum type as a unitless number
        /// </summary>
        public static void SetDoubleValue<TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType,
            double? value)
            where TEnum : struct
        {
            if (value.HasValue)
                meshControl.SetParameter(paramType, new FlexibleDoubleParameterValue(value.Value));
            else
                meshControl.RemoveParameter(paramType);
        }

        /// <summary>
        /// Shared getter for the three double kinds. A stored value of a different kind gives null,
        /// the same as an absent one. For example, reading an angle slot through GetLengthValue
        /// returns null.
        /// </summary>
        private static double? GetNumericValue<TValue, TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType)
            where TValue : class, IFlexibleNumericParameterValue
            where TEnum : struct
        {
            if (!meshControl.TryGetParameter(paramType, out var param))
                return null;
            var lengthParam = param as TValue;
            if (lengthParam == null)
                return null;
            return lengthParam.Value;
        }

        #endregion

        #region int valued

        /// <summary>
        /// Get the value of a specific enum type as an integer
        /// </summary>
        public static int? GetIntegerValue<TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType)
            where TEnum : struct
        {
            // A value of another kind under this key reads as null rather than throwing.
            if (!meshControl.TryGetParameter(paramType, out var param))
                return null;
            if (!(param is FlexibleIntegerParameterValue intParam))
                return null;
            return intParam.Value;
        }

        /// <summary>
        /// Set the value of a specific enum type as an integer
        /// </summary>
        public static void SetIntegerValue<TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType,
            int? value)
            where TEnum : struct
        {
            if (value.HasValue)
                meshControl.SetParameter(paramType, new FlexibleIntegerParameterValue(value.Value));
            else
                meshControl.RemoveParameter(paramType);
        }

        #endregion

        #region string valued

        /// <summary>
        /// Get the value of a specific enum type as a string
        /// </summary>
        public static string GetStringValue<TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType)
            where TEnum : struct
        {
            if (!meshControl.TryGetParameter(paramType, out var param))
                return null;
            if (!(param is FlexibleStringParameterValue stringParam))
                return null;
            return stringParam.Value;
        }

        /// <summary>
        /// Set the value of a specific enum type as a string
        /// </summary>
        public static void SetStringValue<TEnum>(
            this ObjectWithFlexibleParameters<TEnum> meshControl,
            TEnum paramType,
            string value)
            where TEnum : struct
        {
            // A null string removes the entry, so an empty string is the only way to store a blank
            // text value.
            if (value != null)
                meshControl.SetParameter(paramType, new FlexibleStringParameterValue(value));
            else
                meshControl.RemoveParameter(paramType);
        }
        #endregion
    }
}
