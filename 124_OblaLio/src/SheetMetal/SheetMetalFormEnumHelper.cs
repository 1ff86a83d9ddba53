namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Convenience functions for converting to string for sheet metal enums.
    /// </summary>
    public static class SheetMetalFormEnumHelper
    {
        /// <summary>
        /// Convenience for converting a sheet metal form type to a string.
        /// </summary>
        /// <param name="value">Sheet metal form type</param>
        /// <returns>Converted string type name</returns>
        public static string ConvertToString(SheetMetalFormType value)
        {
            // A new converter is built on every call, so all mappings are added again each time.
            SheetMetalFormTypeTypeConverter converter = new SheetMetalFormTypeTypeConverter();
            return converter.ConvertToString(value);
        }
        /// <summary>
        /// Convenience for converting a sheet metal form shape to a string.
        /// </summary>
        /// <param name="value">Sheet metal form shape</param>
        /// <returns>Converted string shape name</returns>
        public static string ConvertToString(SheetMetalFormShape value)
        {
            // Shape names come from the shape converter's mappings on each call.
            SheetMetalFormShapeTypeConverter converter = new SheetMetalFormShapeTypeConverter();
            return converter.ConvertToString(value);
        }
        /// <summary>
        /// Convenience for converting a sheet metal form parameter to a string.
        /// </summary>
        /// <param name="value">Sheet metal form parameter</param>
        /// <returns>Converted string parameter name</returns>
        public static string ConvertToString(SheetMetalFormParameterType value)
        {
            // Parameter names come from the parameter converter's mappings on each call.
            SheetMetalFormParameterTypeTypeConverter converter = new SheetMetalFormParameterTypeTypeConverter();
            return converter.ConvertToString(value);
        }
    }
}
