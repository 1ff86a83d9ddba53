using RalvoLio.ViewModels.Options;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents the ribbon menu view model (e.g. the OblaLio icon in the top left)
    /// </summary>
    public interface IRibbonMenuViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets the collection of submenus
        /// </summary>
        ObservableCollection<IRibbonSubMenuViewModel> SubMenus { get; }

        /// <summary>
        /// Gets a container object with optional objects at the bottom of the menu (e.g. Options, Exit).
        /// </summary>
        IToolOptionsContainerViewModel Footer { get; }
    }
}
