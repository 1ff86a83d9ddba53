namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// ViewModel associated with the tool options spin box with slider control.
    /// </summary>
    public interface IToolOptionsNumericInputViewModel : IToolOptionsValidatingStringInputViewModel
    {
        /// <summary>
        /// Gets the slider.
        /// </summary>
        IToolOptionsDropdownSliderViewModel<double> Slider { get; }

        /// <summary>
        /// Gets the label.
        /// </summary>
        IToolOptionsLabelViewModel Label { get; }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        double? DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        double Value { get; set; }
    }
}
