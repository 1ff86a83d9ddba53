namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Represents combobox view-model working with enum types.
    /// </summary>
    /// <typeparam name="T">Type of the enumeration.</typeparam>
    public interface IToolOptionsEnumComboBoxViewModel<T> : IToolOptionsComboBoxViewModel<string> where T : struct
    {
        /// <summary>
        /// Gets or sets the enumeration value.
        /// </summary>
        T EnumValue { get; set; }
    }
}
