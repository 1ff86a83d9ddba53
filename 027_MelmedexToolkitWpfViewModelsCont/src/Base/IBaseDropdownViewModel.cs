namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A dropdown view-model interface.
    /// </summary>
    public interface IBaseDropdownViewModel : IBaseOptionListViewModel
    {
        /// <summary>
        /// Gets or sets a value that indicates the position and alignment where the dropdown be placed.
        /// </summary>
        OptionPlacementMode DropdownPlacement { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates where the carat be placed.
        /// </summary>
        OptionLayoutPosition CaratPosition { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates if the carat be displayed.
        /// </summary>
        bool ShowCarat { get; set; }
    }
}
