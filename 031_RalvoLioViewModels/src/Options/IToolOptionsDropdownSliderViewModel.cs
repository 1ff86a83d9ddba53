namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Represents a slider with a dropdown option.
    /// </summary>
    public interface IToolOptionsDropdownSliderViewModel<T> : IToolOptionsDropdownSliderBaseViewModel, IToolOptionsSliderViewModel<T>
    {
        /// <summary>
        /// Gets or sets a value indicating whether [dropdown is open].
        /// </summary>
        /// <value>
        /// <c>true</c> if [dropdown is open]; otherwise, <c>false</c>.
        /// </value>
        bool IsOpen { get; set; }
    }
}
