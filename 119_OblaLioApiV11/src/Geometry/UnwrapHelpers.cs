/*
 * Maps parameter-form and transformation-flag values between the public API enums and the internal
 * OblaLio.Geometry enums. ParamForm is converted in both directions by a switch, while
 * transformations are converted only from public to internal, by testing each public flag and
 * setting the matching internal one.
 */
namespace OblaLio.Api.V11.Geometry
{
    using Collections;
    
    using Constants = OblaLio.Geometry.Constants;
    using Util = OblaLio.Util;

    internal static class ParamFormHelper
    {
        public static ParamForm ToExternal(this OblaLio.Geometry.ParamForm type)
        {
            switch (type)
            {
            // Any value outside the three named cases, such as a cast integer, falls back to Open
            // rather than throwing.
            default:
                return ParamForm.Open;
            case OblaLio.Geometry.ParamForm.Open:
                return ParamForm.Open;
            case OblaLio.Geometry.ParamForm.Closed:
                return ParamForm.Closed;
            case OblaLio.Geometry.ParamForm.Periodic:
                return ParamForm.Periodic;
            }
        }
        
        public static OblaLio.Geometry.ParamForm ToInternal(this ParamForm space)
        {
            switch (space)
            {
            // Unrecognised public values fall back to internal Open in the same way.
            default:
                return OblaLio.Geometry.ParamForm.Open;
            case ParamForm.Open:
                return OblaLio.Geometry.ParamForm.Open;
            case ParamForm.Closed:
                return OblaLio.Geometry.ParamForm.Closed;
            case ParamForm.Periodic:
                return OblaLio.Geometry.ParamForm.Periodic;
            }
        }
    }
    
    internal static class TransformationsHelper
    {
        public static OblaLio.Geometry.Transformations ToInternal(this Transformations transformations)
        {
            // Flags are copied one at a time, so the result does not depend on the two enums
            // sharing bit values, and any public bit other than the six tested is dropped. Input
            // with none of these bits stays None; for example, TranslateX | RotateZ yields
            // internal TranslateX | RotateZ.
            OblaLio.Geometry.Transformations result = OblaLio.Geometry.Transformations.None;
            if ((transformations & Transformations.TranslateX) != 0) result |= OblaLio.Geometry.Transformations.TranslateX;
            if ((transformations & Transformations.TranslateY) != 0) result |= OblaLio.Geometry.Transformations.TranslateY;
            if ((transformations & Transformations.TranslateZ) != 0) result |= OblaLio.Geometry.Transformations.TranslateZ;
            if ((transformations & Transformations.RotateX) != 0) result |= OblaLio.Geometry.Transformations.RotateX;
            if ((transformations & Transformations.RotateY) != 0) result |= OblaLio.Geometry.Transformations.RotateY;
            if ((transformations & Transformations.RotateZ) != 0) result |= OblaLio.Geometry.Transformations.RotateZ;
            return result;
        }

    }
    
}
