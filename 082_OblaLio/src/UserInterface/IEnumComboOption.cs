namespace OblaLio.UserInterface
{
    /// <summary>
    /// Interface for a combo box input control with a given drop-down value list that shares its values with an enumeration.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IEnumComboOption<T> : IComboOption<string>, IValueOption<string>, IOption, IOverlayHelpId where T : struct
    {
        /// <summary>
        /// Mirrors the string value of the combo as an enum of type T.
        /// </summary>
        T EnumValue { get; set; }

        /// <summary>
        /// Method form of setting EnumValue, next to the EnumValue setter.
        /// </summary>
        void SetEnumValue(T value);
    }
}
