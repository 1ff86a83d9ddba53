namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Represents a slider view model.
    /// </summary>
    /// <typeparam name="T">Type of the value.</typeparam>
    public interface IToolOptionsSliderViewModel<T> : IToolOptionsSliderBaseViewModel, IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Lets the underlying view use the specified value for the slider control. This can stop events from being raised.
        /// </summary>
        /// <param name="value">The value.</param>
        void SetValue(T value);

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        T Minimum { get; set; }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        T Maximum { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        T Value { get; set; }
    }
}
