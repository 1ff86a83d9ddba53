/*
 * One remote task entry in the status panel, with bindable status text and label. Selecting it
 * asks the parent list to select this task, but only while Enabled is true.
 */
using RalvoLio.ViewModels.Status;
using System.Linq;

namespace OblaLio.ViewModels.Status
{
    class RemoteTaskViewModel : BaseViewModel, IRemoteTaskViewModel
    {
        private IRemoteTaskListViewModel parent;

        public RemoteTaskViewModel(IRemoteTaskListViewModel parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Defaults to false, so a new task cannot be selected until Enabled is set.
        /// </summary>
        bool _Enabled;
        public bool Enabled
        {
            get => _Enabled;
            set
            {
                if (_Enabled != value)
                {
                    _Enabled = value;
                    Notify("Enabled");
                }
            }
        }

        string _Status;
        public string Status
        {
            get => _Status;
            set
            {
                if (_Status != value)
                {
                    _Status = value;
                    Notify("Status");
                }
            }
        }

        string _Text;
        public string Text
        {
            get => _Text;
            set
            {
                if (_Text != value)
                {
                    _Text = value;
                    Notify("Text");
                }
            }
        }

        public void Select()
        {
            if (Enabled)
            {
                parent.Select(this);
            }
        }
    }
}
