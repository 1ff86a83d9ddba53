namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Represents an interface for Text entry.
    /// </summary>
    public interface IToolOptionsTextInputViewModel : IToolOptionsValidatingStringInputViewModel
    {
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        IToolOptionsLabelViewModel Label { get; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        string Value { get; set; }
    }
}
