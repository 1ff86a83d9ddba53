namespace RalvoLio.ViewModels.Selection
{
    using RalvoLio.ViewModels.Properties;

    /// <summary>
    /// Represents an object capable of tracking an item in a selection group.
    /// </summary>
    public interface ISelectionGroupItemViewModel : IBaseViewModel
    {
        /// <summary>
        /// Represents the text of the object.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Represents the properties of the object.
        /// </summary>
        IPropertiesViewModel Properties { get; }

        /// <summary>
        /// Whether the object is being previewed.
        /// </summary>
        bool Previewing { get; set; }
    }
}
