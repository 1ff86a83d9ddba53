using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents a sub-menu within a <see cref="IRibbonMenuViewModel"/>
    /// </summary>
    public interface IRibbonSubMenuViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets the title of this submenu
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the command to execute this submenu
        /// </summary>
        ICommandViewModel Command { get; set; }

        /// <summary>
        /// Gets or sets the collection of commands under this submenu.
        /// </summary>
        ObservableCollection<ICommandViewModel> Commands { get; set; }
    }
}
