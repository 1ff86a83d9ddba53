namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Represents an interface for numerical entry.
    /// </summary>
    public interface IToolOptionsSpinViewModel : IToolOptionsValidatingStringInputViewModel
    {
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        IToolOptionsLabelViewModel Label { get; }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        double? MinimumValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        double? MaximumValue { get; set; }

        /// <summary>
        /// Gets or sets the decimal places.
        /// </summary>
        int DecimalPlaces { get; set; }

        /// <summary>
        /// Gets or sets the increment.
        /// </summary>
        double Increment { get; set; }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        double? DefaultValue { get; set; }
    }
}
