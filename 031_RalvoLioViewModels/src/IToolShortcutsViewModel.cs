using System;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Interface represeting the list of gestures that can be selected while in a tool
    /// </summary>
    public interface IToolShortcutsViewModel : IBaseViewModel
    {
        /// <summary>
        /// Get the list of gesture (click-on) commands
        /// </summary>
        ObservableCollection<ICommandViewModel> Shortcuts { get; }

        /// <summary>
        /// Gets a list of tool shortcuts defining function keys for changing the view of the design
        /// </summary>
        ObservableCollection<ICommandViewModel> ViewShortcuts { get; }

        /// <summary>
        /// Gets the current command to show shortcuts for
        /// </summary>
        ICommandViewModel Command { get; }

        /// <summary>
        /// Gets a collection of shortcuts that are displayed in the status bar area for the tool.
        /// </summary>
        ObservableCollection<ICommandViewModel> PrimaryShortcuts { get; }

        /// <summary>
        /// Gets a collection of shortcuts that represent view modes for the tool.
        /// </summary>
        ObservableCollection<ICommandViewModel> ModeShortcuts { get; }

        /// <summary>
        /// Gets a collection of categories of shortcuts.
        /// </summary>
        ObservableCollection<IToolShortcutsCategoryViewModel> Categories { get; }

        /// <summary>
        /// Event fired when the command changes
        /// </summary>
        event EventHandler CommandChanged;
    }
}
