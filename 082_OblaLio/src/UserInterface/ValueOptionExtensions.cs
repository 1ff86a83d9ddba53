namespace OblaLio.UserInterface
{
    /// <summary>
    /// SetValue for an option known only by its value type.
    /// </summary>
    public static class ValueOptionExtensions
    {
        /// <summary>
        /// A numeric input takes the value through its own SetValue; any other option through Value.
        /// </summary>
        public static void SetValue<T>(this IValueOption<T> option, T value)
        {
            INumericInputOption numericInput = option as INumericInputOption;
            if (numericInput != null && value is double)
            {
                numericInput.SetValue((double)(object)value);
                return;
            }
            option.Value = value;
        }
    }
}
