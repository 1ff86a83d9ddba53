using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option that is to become an item within a option dock container control option.
    /// </summary>
    public interface IOptionDockContainerItemViewModel : IOptionBaseViewModel
    {
        /// <summary>
        /// Gets or sets the docking position if this item in its container.
        /// </summary>
        OptionLayoutPosition Position { get; set; }

        /// <summary>
        /// Gets or sets the item to be docked.
        /// </summary>
        IOptionBaseViewModel Option { get; set; }
    }
}
