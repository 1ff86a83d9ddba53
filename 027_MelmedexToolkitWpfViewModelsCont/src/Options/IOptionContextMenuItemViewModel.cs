using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    ///  Defines the contract for a context menu item type of option control.
    /// </summary>
    public interface IOptionContextMenuItemViewModel : IOptionContextMenuBaseViewModel,
                                                       IBaseToggleViewModel,
                                                       IBaseCheckableViewModel
    {
        /// <summary>
        /// Gets or sets the treatment to be applied to the context item.
        /// </summary>
        OptionMenuItemTreatment MenuItemTreatment { get; set; }
    }
}
