using RalvoLio.ViewModels.Status;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Interface representing all the information displayed in the status bar
    /// </summary>
    public interface IStatusBarViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets the status message
        /// </summary>
        string Status { get; set; }

        /// <summary>
        /// Gets or sets the coordinates message
        /// </summary>
        string Coordinates { get; set; }

        /// <summary>
        /// Gets or sets the preselection message
        /// </summary>
        string Preselection { get; set; }

        /// <summary>
        /// Gets or sets the selection message
        /// </summary>
        string Selection { get; set; }

        /// <summary>
        /// Gets the interrupt animation
        /// </summary>
        IInterrupterViewModel Interrupt { get; }

        /// <summary>
        /// Gets the progress bar.
        /// </summary>
        IStatusProgressViewModel Progress { get; }

        /// <summary>
        /// Gets the collection of commands for the various view commands"
        /// </summary>
        ObservableCollection<ICommandViewModel> ViewCommands { get; }

        /// <summary>
        /// Gets or sets the command to use for the bulk selection mode.
        /// </summary>
        ICommandViewModel PickboxMode { get; set; }

        /// <summary>
        /// Gets or sets the command that represents revert selection.
        /// </summary>
        ICommandViewModel RevertSelection { get; set; }

        /// <summary>
        /// Gets or sets the command to go up one level of the component hierarchy in the selection
        /// </summary>
        ICommandViewModel SelectUp { get; set; }

        /// <summary>
        /// Gets or sets the commnad to go down one level of the component hierarchy in the selection
        /// </summary>
        ICommandViewModel SelectDown { get; set; }

        /// <summary>
        /// Gets or sets a command that shows selection pickbox help.
        /// </summary>
        ICommandViewModel SelectionHint { get; set; }

        /// <summary>
        /// Gets the selection filter viewmodel
        /// </summary>
        ISelectionFilterMenuViewModel SelectionFilters { get; }

        /// <summary>
        /// Gets the status history.
        /// </summary>
        IStatusHistoryViewModel StatusHistory { get; }

        /// <summary>
        /// Gets the collected task status messages.
        /// </summary>
        IRemoteTaskListViewModel Tasks { get; }
    }
}
