/*
 * Sends the button's command to the interrupter view model that is set as its DataContext.
 */
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Status
{
    public partial class InterruptButtonControl
    {
        public IInterrupterViewModel ViewModel
        {
            get { return DataContext as IInterrupterViewModel; }
        }

        public InterruptButtonControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing when the DataContext is not an IInterrupterViewModel.
        /// </summary>
        private void CommandProxy_OnExecute(ICommandViewModel sender)
        {
            if (ViewModel != null)
            {
                ViewModel.Execute();
            }
        }
    }
}
