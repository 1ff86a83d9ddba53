using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Base class for any thread list view model.
    /// </summary>
    public class OptionThreadListViewModel : OptionBaseViewModel, IOptionThreadListViewModel
    {
        /// <summary>
        /// Left at the enum's default member until assigned.
        /// </summary>
        private OptionThreadListDisplayMode _displayMode;
        /// <summary>
        /// Resizing is on by default, while selection and the draft thread start off.
        /// </summary>
        private bool _isResizable = true;
        private bool _isSelectable;
        private bool _showDraftThread;
        /// <summary>
        /// Created empty up front, so Threads is never null on a new instance and callers can add
        /// to it at once.
        /// </summary>
        private ObservableCollection<IOptionThreadViewModel> _threads = new ObservableCollection<IOptionThreadViewModel>();
        /// <summary>
        /// A draft thread is held apart from Threads; ShowDraftThread decides whether it is
        /// displayed.
        /// </summary>
        private IOptionThreadViewModel _draftThread;
        /// <summary>
        /// Null means nothing is selected; selection only makes sense while IsSelectable is true.
        /// </summary>
        private IOptionThreadViewModel _selectedThread;

        /// <summary>
        /// Gets or sets the display mode for the option.
        /// </summary>
        public OptionThreadListDisplayMode DisplayMode
        {
            get { return _displayMode; }
            set { SetProperty(ref _displayMode, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can resize the thread history.
        /// </summary>
        public bool IsResizable
        {
            get { return _isResizable; }
            set { SetProperty(ref _isResizable, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the threads can be selected.
        /// </summary>
        public bool IsSelectable
        {
            get { return _isSelectable; }
            set { SetProperty(ref _isSelectable, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the draft thread.
        /// </summary>
        public bool ShowDraftThread
        {
            get { return _showDraftThread; }
            set { SetProperty(ref _showDraftThread, value); }
        }

        /// <summary>
        /// Gets or sets the list of threads in the option.
        /// </summary>
        public ObservableCollection<IOptionThreadViewModel> Threads
        {
            get { return _threads; }
            // Assigning a new collection raises a change, so bindings switch to it; a null
            // assignment is accepted as is.
            set { SetProperty(ref _threads, value); }
        }

        /// <summary>
        /// Gets or sets the draft thread to post in the thread list.
        /// </summary>
        public IOptionThreadViewModel DraftThread
        {
            get { return _draftThread; }
            set { SetProperty(ref _draftThread, value); }
        }

        /// <summary>
        /// Gets or sets the selected thread.
        /// </summary>
        public IOptionThreadViewModel SelectedThread
        {
            get { return _selectedThread; }
            set { SetProperty(ref _selectedThread, value); }
        }
    }
}
