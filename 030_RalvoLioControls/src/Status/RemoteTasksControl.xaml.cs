/*
 * Selects a remote task when its row is double-clicked or when its command proxy runs.
 */
using RalvoLio.ViewModels.Status;

namespace RalvoLio.Controls.Status
{
    public partial class RemoteTasksControl
    {
        public RemoteTasksControl()
        {
            InitializeComponent();
        }

        #region Events
        /// <summary>
        /// The sender's own DataContext is the row's task; the call is skipped when it is not an
        /// IRemoteTaskViewModel.
        /// </summary>
        private void ListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var viewModel = ((System.Windows.FrameworkElement)sender).DataContext as IRemoteTaskViewModel;
            viewModel?.Select();
        }

        /// <summary>
        /// Does the same as a double-click, using the sender element's DataContext as the task.
        /// </summary>
        private void CommandProxy_OnExecute(ViewModels.ICommandViewModel sender)
        {
            var viewModel = ((System.Windows.FrameworkElement)sender).DataContext as IRemoteTaskViewModel;
            viewModel?.Select();
        }
        #endregion
    }
}
