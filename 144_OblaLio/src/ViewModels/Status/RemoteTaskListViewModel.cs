/*
 * Keeps one view-model entry for each running remote task and shows its state as text. Start
 * subscribes to the task's StateChanged event, builds the entry and records it in Tasks and in two
 * dictionaries, one from task to entry and one back. Finish removes it from all three. Each state
 * change rewrites the entry's status text, enables completed entries, recomputes NeedsAttention
 * and reports to the session's status queue. A completion message carries a click action that goes
 * through Select to open a wrap mesh tool.
 */
namespace OblaLio.ViewModels.Status
{
    using RalvoLio.ViewModels;
    using RalvoLio.ViewModels.Status;
    using OblaLio.Commands;
    using OblaLio.Properties;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;

    class RemoteTaskListViewModel : BaseViewModel, IRemoteTaskListViewModel, IRemoteTaskManager
    {
        public ICommandViewModel Command { get; private set; }
        public ObservableCollection<IRemoteTaskViewModel> Tasks { get; private set; }

        /// <summary>
        /// Registers the RemoteTaskList UI command once for the type, before the class is first
        /// used.
        /// </summary>
        static RemoteTaskListViewModel()
        {
            UICommandHelper.CreateTemporaryCommand(
                "RemoteTaskList",
                "Remote Tasks",
                null,
                "Shows a list of remote tasks that are currently running",
                "Placeholder");
        }

        /// <summary>
        /// Start and Finish keep these two maps in step. The first resolves the task that raised an
        /// event to its entry; the second lets Select go from a clicked entry back to its task.
        /// </summary>
        private readonly Dictionary<RemoteTask.RemoteTaskAsyncBase, IRemoteTaskViewModel> TaskLookup;
        private readonly Dictionary<IRemoteTaskViewModel, RemoteTask.RemoteTaskAsyncBase> TaskReverseLookup;

        /// <summary>
        /// Enabled follows whether any entry exists, so it turns false when the last entry is
        /// removed.
        /// </summary>
        private void Tasks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Enabled = Tasks.Any();
        }

        private void Command_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = Tasks.Any();
        }

        public bool Enabled { get { return _Enabled; } set { if (_Enabled != value) { _Enabled = value; Notify("Enabled"); } } }
        public bool NeedsAttention { get { return _NeedsAttention; } set { if (_NeedsAttention != value) { _NeedsAttention = value; Notify("NeedsAttention"); } } }
        bool _Enabled;
        bool _NeedsAttention;

        /// <summary>
        /// Error uses a fixed string rather than a resource. Any other unlisted state throws
        /// NotImplementedException, so every state reaching Start or Task_StateChanged needs a case
        /// here.
        /// </summary>
        private string Convert(RemoteTask.RemoteTaskStateEnum value)
        {
            switch (value)
            {
                default:
                    throw new NotImplementedException("value of enum cannot be mapped to localized string");
                case RemoteTask.RemoteTaskStateEnum.Uninitialized:
                    return Properties.Resources.RemoteTaskUninitialized;
                case RemoteTask.RemoteTaskStateEnum.Processing:
                    return Properties.Resources.RemoteTaskProcessing;
                case RemoteTask.RemoteTaskStateEnum.Completed:
                    return Properties.Resources.RemoteTaskCompleted;
                case RemoteTask.RemoteTaskStateEnum.Error:
                    return "Error contacting server";
            }
        }

        /// <summary>
        /// Status is read from the task at registration, so a task already past Uninitialized shows
        /// its current state. Starting the same task twice overwrites its map entries but adds a
        /// second item to Tasks and subscribes the handler twice.
        /// </summary>
        public void Start(RemoteTask.RemoteTaskAsyncBase task)
        {
            task.StateChanged += Task_StateChanged;

            var viewModel = new RemoteTaskViewModel(this)
            {
                Text = task.Label,
                Status = Convert(task.RemoteTaskState),
            };

            TaskLookup[task] = viewModel;
            TaskReverseLookup[viewModel] = task;
            Tasks.Add(viewModel);

            UserInterface.Session.Current.StatusQueue.ReportStatus(string.Format(Resources.RemoteTaskStartedFormat, viewModel.Text), StatusMessageType.Information);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a task that was never started or has already been
        /// finished.
        /// </summary>
        public void Processing(RemoteTask.RemoteTaskAsyncBase task)
        {
            TaskLookup[task].Status = Convert(RemoteTask.RemoteTaskStateEnum.Processing);
        }

        public void Error(RemoteTask.RemoteTaskAsyncBase task)
        {
            TaskLookup[task].Status = Convert(RemoteTask.RemoteTaskStateEnum.Error);
        }

        /// <summary>
        /// Only Completed enables an entry, and NeedsAttention is true while any entry is enabled.
        /// With one completed and one processing task, for example, it stays true until Finish
        /// removes the completed one.
        /// </summary>
        private void Task_StateChanged(object sender, EventArgs e)
        {
            var task = (RemoteTask.RemoteTaskAsyncBase)sender;
            var viewModel = TaskLookup[task];

            var completed = task.RemoteTaskState == RemoteTask.RemoteTaskStateEnum.Completed;

            viewModel.Status = Convert(task.RemoteTaskState);
            viewModel.Enabled = completed;

            NeedsAttention = Tasks.Any(t => t.Enabled);

            // Only completion messages get an action. Clicking one calls Select for this entry,
            // which does nothing if Finish has removed the entry in the meantime.
            var action = completed ? new Task(() => Select(viewModel)) : null;
            if (action != null)
                UserInterface.Session.Current.StatusQueue.ReportStatus(string.Format(Resources.RemoteTaskStateChangedFormat, viewModel.Text, viewModel.Status), StatusMessageType.Information, action);
            else
                UserInterface.Session.Current.StatusQueue.ReportStatus(string.Format(Resources.RemoteTaskStateChangedFormat, viewModel.Text, viewModel.Status), StatusMessageType.Information);
        }

        /// <summary>
        /// Removes the entry from the list and both maps, then recomputes NeedsAttention so that it
        /// drops once no completed entry remains.
        /// </summary>
        public void Finish(RemoteTask.RemoteTaskAsyncBase task)
        {
            var viewModel = TaskLookup[task];

            Tasks.Remove(viewModel);
            TaskLookup.Remove(task);
            TaskReverseLookup.Remove(viewModel);

            NeedsAttention = Tasks.Any(t => t.Enabled);
        }

        /// <summary>
        /// The Contains check ignores entries that are no longer listed, such as one clicked from
        /// an older message. The cast requires a RemoteTaskWrapMesh; any other task type throws
        /// InvalidCastException.
        /// </summary>
        public void Select(IRemoteTaskViewModel viewModel)
        {
            if (!Tasks.Contains(viewModel))
                return;

            var task = TaskReverseLookup[viewModel];

            Commands.SetToolCommand.Execute(InteractionWindow.ActiveWindow, new WrapMeshTool(InteractionWindow.ActiveWindow, (RemoteTask.RemoteTaskWrapMesh)task));
        }
    }
}
