namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// ViewModel associated with the tool options label control.
    /// </summary>
    public interface IToolOptionsLabelViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets or sets the label value.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Gets or sets the min width.
        /// </summary>
        int MinWidth { get; set; }

        /// <summary>
        /// Gets or sets the min height.
        /// </summary>
        int MinHeight { get; set; }
    }
}
