namespace RalvoLio.ViewModels.Properties
{
    /// <summary>
    /// Represents a generic value property view model.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    public interface IValuePropertyViewModel<T> : IPropertyViewModel
    {
        /// <summary>
        /// The generic value of the property, with type T.
        /// </summary>
        T Value { get; set; }

        /// <summary>
        /// Determines if the property should be marked as read-only.
        /// </summary>
        bool IsReadOnly { get; }
    }
}
