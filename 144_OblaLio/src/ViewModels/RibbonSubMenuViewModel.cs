/*
 * Data holder for one ribbon sub-menu: a title, its own command and a list of commands, each
 * notifying on change.
 */
using RalvoLio.ViewModels;
using OblaLio.UICommands;
using System.Collections.ObjectModel;
using System.Windows;
using OblaLio.Xsd;
using OblaLio.Geometry;

namespace OblaLio.ViewModels
{
    class RibbonSubMenuViewModel : BaseViewModel, IRibbonSubMenuViewModel
    {
        string _Title;
        public string Title
        {
            get { return _Title; }
            set { if (_Title != value) { _Title = value; Notify("Title"); } }
        }

        ICommandViewModel _Command;
        public ICommandViewModel Command
        {
            get { return _Command; }
            set { if (_Command != value) { _Command = value; Notify("Command"); } }
        }

        ObservableCollection<ICommandViewModel> _Commands = new ObservableCollection<ICommandViewModel>();
        public ObservableCollection<ICommandViewModel> Commands
        {
            get { return _Commands; }
            // Replacing the collection notifies, so bindings move to the new instance; changes
            // inside the collection rely on its own collection events.
            set { if (_Commands != value) { _Commands = value; Notify("Commands"); } }

        }
    }
}
