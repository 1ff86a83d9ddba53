using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    public static class FormShapeFactory
    {
        /// <summary>
        /// The number stored for <paramref name="type"/> in the form parameters; false when the
        /// parameter is missing or not a number.
        /// </summary>
        public static bool TryGetNumericParameterValue(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, SheetMetalFormParameterType type, out double value)
        {
            value = 0;
            if (parameters == null || !parameters.TryGetValue(type, out ISheetMetalObjectParameterValue parameter))
                return false;
            if (parameter is ISheetMetalObjectNumericParameterValue numeric)
                value = numeric.Value;
            else if (parameter is ISheetMetalFormNumericParameterValue formNumeric)
                value = formNumeric.Value;
            else
                return false;
            return true;
        }

        /// <summary>
        /// The diameter (D) of a round form; false when the parameters give none.
        /// </summary>
        public static bool TryGetCircleDimensions(SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, out double diameter)
        {
            return TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.D, out diameter);
        }
    }
}
