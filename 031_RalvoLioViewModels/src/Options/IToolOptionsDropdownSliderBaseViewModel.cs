namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Provides non-generic access to the methods found on dropdown sliders.
    /// </summary>
    public interface IToolOptionsDropdownSliderBaseViewModel : IToolOptionsSliderBaseViewModel
    {
        /// <summary>
        /// Gets the dropdown button command view model.
        /// </summary>
        ICommandViewModel DropdownButtonCommand { get; }
    }
}
