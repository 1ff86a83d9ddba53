using System;

namespace OblaLio
{
    /// <summary>
    /// Extension methods for <see cref="ObjectWithFlexibleParameters{TEnum}"/> objects
    /// </summary>
    internal static class BeamMeshFlexibleParameterExtensionMethods
    {
        #region Length Parameters

        ///<summary>Gets a length value out of this mesh control</summary>
        public static double? GetLengthValue<TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType) 
            where TEnum : struct
        {
            // This returns null both when the parameter is absent and when it is stored as a
            // different value type, such as a plain double under a length key. Callers cannot tell
            // these two cases apart.
            return meshControl.GetNumericValue<FlexibleLengthParameterValue, TEnum>(paramType);
        }

        ///<summary>Sets the value of a length parameter to a mesh control</summary>
        public static void SetLengthValue<TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType, double? value) 
            where TEnum : struct
        {
            // A null value removes the parameter instead of storing an empty one. Getters then
            // report it as missing, and the enum-backed properties throw.
            if (value.HasValue)
            {
                meshControl.SetParameter(paramType, new FlexibleLengthParameterValue(value.Value));
            }
            else
            {
                meshControl.RemoveParameter(paramType);
            }
        }

        #endregion

        #region Angle Parameters

        ///<summary>Gets an angle value out of this mesh control</summary>
        public static double? TryGetAngleValue<TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType) 
            where TEnum : struct
        {
            // This gives the same null result for a missing parameter and for a value of another
            // kind as the length getter.
            return meshControl.GetNumericValue<FlexibleAngleParameterValue, TEnum>(paramType);
        }

        ///<summary>Sets the value of an angle parameter to a mesh control</summary>
        public static void SetAngleValue<TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType, double? value) 
            where TEnum : struct
        {
            if (value.HasValue)
            {
                meshControl.SetParameter(paramType, new FlexibleAngleParameterValue(value.Value));
            }
            else
            {
                meshControl.RemoveParameter(paramType);
            }
        }

        #endregion

        #region Double Parameters

        ///<summary>Gets a double value out of this mesh control</summary>
        public static double? TryGetDoubleValue<TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType) 
            where TEnum : struct
        {
            return meshControl.GetNumericValue<FlexibleDoubleParameterValue, TEnum>(paramType);
        }

        ///<summary>Sets the value of a double parameter to a mesh control</summary>
        public static void SetDoubleValue<TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType, double? value) 
            where TEnum : struct
        {
            if (value.HasValue)
            {
                meshControl.SetParameter(paramType, new FlexibleDoubleParameterValue(value.Value));
            }
            else
            {
                meshControl.RemoveParameter(paramType);
            }
        }

        /// <summary>
        /// Helper method to retrieve a numeric value of any dimension.
        /// </summary>
        private static double? GetNumericValue<TValue, TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType) 
            where TValue :
                class,
                IFlexibleNumericParameterValue
            where TEnum : struct
        {
            // This is shared by the length, angle and double getters. The TValue type must match
            // the kind used when the value was set, or the result is null.
            IFlexibleParameterValue flxValue;
            if (!meshControl.TryGetParameter(paramType, out flxValue))
            {
                return null;
            }

            TValue value = flxValue as TValue;
            if (value == null)
            {
                return null;
            }

            return value.Value;
        }

        #endregion

        #region Integer Parameters

        ///<summary>Gets an integer value out of this mesh control</summary>
        public static int? GetIntegerValue<TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType) 
            where TEnum : struct
        {
            IFlexibleParameterValue flxValue;
            if (!meshControl.TryGetParameter(paramType, out flxValue))
            {
                return null;
            }

            // A value stored as any other parameter kind under this key reads as null rather than
            // throwing.
            FlexibleIntegerParameterValue value = flxValue as FlexibleIntegerParameterValue;
            if (value == null)
            {
                return null;
            }

            return value.Value;
        }

        ///<summary>Sets the value of an integer parameter to a mesh control</summary>
        public static void SetIntegerValue<TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType, int? value) 
            where TEnum : struct
        {
            if (value.HasValue)
            {
                meshControl.SetParameter(paramType, new FlexibleIntegerParameterValue(value.Value));
            }
            else
            {
                meshControl.RemoveParameter(paramType);
            }
        }

        #endregion

        #region String Parameters

        ///<summary>Gets a string value out of this mesh control</summary>
        public static string GetStringValue<TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType) 
            where TEnum : struct
        {
            IFlexibleParameterValue flxValue;
            if (!meshControl.TryGetParameter(paramType, out flxValue))
            {
                return null;
            }

            FlexibleStringParameterValue value = flxValue as FlexibleStringParameterValue;
            if (value == null)
            {
                return null;
            }

            return value.Value;
        }

        ///<summary>Sets the value of a string parameter to a mesh control</summary>
        public static void SetStringValue<TEnum>(this ObjectWithFlexibleParameters<TEnum> meshControl, TEnum paramType, string value) 
            where TEnum : struct
        {
            // A null string removes the parameter, but an empty string is stored as a value.
            if (value != null)
            {
                meshControl.SetParameter(paramType, new FlexibleStringParameterValue(value));
            }
            else
            {
                meshControl.RemoveParameter(paramType);
            }
        }

        #endregion
    }
}
