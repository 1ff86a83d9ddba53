namespace RalvoLio.ViewModels.Status
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Interface to Remote Task List View Model.
    /// </summary>
    public interface IRemoteTaskListViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the tasks.
        /// </summary>
        /// <value>The tasks.</value>
        ObservableCollection<IRemoteTaskViewModel> Tasks { get; }

        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <value>The command.</value>
        ICommandViewModel Command { get; }

        /// <summary>
        /// Selects the specified task.
        /// </summary>
        /// <param name="task">The task.</param>
        void Select(IRemoteTaskViewModel task);

        /// <summary>
        /// Allows forcing unavailable state for a module.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Notifies the user something is wrong and to check the status bar.
        /// </summary>
        bool NeedsAttention { get; set; }
    }
}
