using System;
using RalvoLio.ViewModels;
using System.Collections.ObjectModel;
using System.Windows;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// the special results main tool bar view model object
    /// </summary>
    internal class SpecialResultsMainToolBarViewModel : OverlayBaseViewModel, ISpecialResultsMainToolBarViewModel
    {
        /// <summary>
        /// Holds a plain delegate, not an event. Assigning it replaces any earlier handler, and no
        /// change notification is raised.
        /// </summary>
        private Action<object, DependencyPropertyChangedEventArgs> _FlyoutVisibleChanged;
        public Action<object, DependencyPropertyChangedEventArgs> FlyoutVisibleChanged
        {
            get
            {
                return _FlyoutVisibleChanged;
            }
            set
            {
                if (_FlyoutVisibleChanged != value)
                {
                    _FlyoutVisibleChanged = value;
                }
            }
        }
        
        private ICommandViewModel _HomeCommand;
        /// <summary>
        /// Gets or sets the home command object
        /// </summary>
        /// <value>
        /// The home command object
        /// </value>
        public ICommandViewModel HomeCommand
        {
            get { return _HomeCommand; }
            set
            {
                if (_HomeCommand != value)
                {
                    _HomeCommand = value;
                    Notify("HomeCommand");
                }
            }
        }

        private ObservableCollection<ISpecialResultsFlyoutGroupViewModel> _Groups;
        /// <summary>
        /// Gets or sets the groups.
        /// </summary>
        /// <value>
        /// The groups.
        /// </value>
        public ObservableCollection<ISpecialResultsFlyoutGroupViewModel> Groups
        {
            get { return _Groups; }
            set
            {
                // Only replacing the whole collection raises Groups; changes inside it come from
                // the collection itself.
                if (_Groups != value)
                {
                    _Groups = value;
                    Notify("Groups");
                }
            }
        }
    }
}
