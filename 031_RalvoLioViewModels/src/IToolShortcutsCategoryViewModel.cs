using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// A titled group of shortcut commands. IToolShortcutsViewModel.Categories lists these groups.
    /// </summary>
    public interface IToolShortcutsCategoryViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the title for this category.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets the commands in this category.
        /// </summary>
        ObservableCollection<ICommandViewModel> Commands { get; }
    }
}
