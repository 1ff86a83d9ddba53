namespace RalvoLio.ViewModels.Properties
{
    /// <summary>
    /// Represents a property. This is like a key-value pair. For specific logic, see the child interfaces of this one.
    /// </summary>
    public interface IPropertyViewModel : IBaseViewModel
    {
        /// <summary>
        /// The name of the property.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The value of the property represented as text.
        /// </summary>
        string TextValue { get; }
    }
}
