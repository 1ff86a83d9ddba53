/*
 * Holds an observable list of command view models for recent documents. The list object is never
 * replaced, so bindings stay attached while entries change.
 */
using RalvoLio.ViewModels;
using OblaLio.Scripting;
using OblaLio.UICommands;
using System.Collections.ObjectModel;

namespace OblaLio.ViewModels
{
    class RecentDocumentsViewModel : BaseViewModel, IRecentDocumentsViewModel
    {
        readonly ObservableCollection<ICommandViewModel> _Commands = new ObservableCollection<ICommandViewModel>();
        public ObservableCollection<ICommandViewModel> Commands { get { return _Commands; } }

        public RecentDocumentsViewModel()
        { }
    }
}
