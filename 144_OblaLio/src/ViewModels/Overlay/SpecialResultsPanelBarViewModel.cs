using System.Collections.ObjectModel;
using RalvoLio.ViewModels;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// The object for the Special results Panel View
    /// </summary>
    internal class SpecialResultsPanelBarViewModel : OverlayBaseViewModel, ISpecialResultsPanelBarViewModel
    {
        private ObservableCollection<ICommandViewModel> _RootCommands;
        /// <summary>
        /// Gets or sets the root commands.
        /// </summary>
        /// <value>
        /// The root commands.
        /// </value>
        public ObservableCollection<ICommandViewModel> RootCommands
        {
            get { return _RootCommands; }
            set
            {
                // Notifies only on a new collection instance; null is allowed.
                if (_RootCommands != value)
                {
                    _RootCommands = value;
                    Notify("RootCommands");
                }
            }
        }
    }
}
