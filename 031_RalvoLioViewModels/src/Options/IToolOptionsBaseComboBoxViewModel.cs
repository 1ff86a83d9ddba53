namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Interface representing a labeled combo box.  Default option of the enum or itemsource is selected by default.
    /// If default option parameter provided and not contained in the enum or items source it will throw at this time.
    /// Format strings are supported as well
    /// </summary>
    public interface IToolOptionsBaseComboBoxViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets the label defining this combo box
        /// </summary>
        IToolOptionsLabelViewModel Label { get; }
    }
}
