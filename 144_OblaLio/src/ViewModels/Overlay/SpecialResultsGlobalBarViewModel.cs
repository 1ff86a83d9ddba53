using System;
using RalvoLio.ViewModels;
using System.Collections.ObjectModel;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// The special results global bar view model object
    /// </summary>
    internal class SpecialResultsGlobalBarViewModel : OverlayBaseViewModel, ISpecialResultsGlobalBarViewModel
    {
        private ICommandViewModel _CreateNewSolutionCommand;
        /// <summary>
        /// Gets or sets the create new solution command.
        /// </summary>
        /// <value>
        /// The create new solution command.
        /// </value>
        public ICommandViewModel CreateNewSolutionCommand
        {
            get { return _CreateNewSolutionCommand; }
            set
            {
                if (_CreateNewSolutionCommand != value)
                {
                    _CreateNewSolutionCommand = value;
                    Notify("CreateNewSolutionCommand");
                }
            }
        }

        /// <summary>
        /// Holds a pair of command view models; equality is by reference, so a new tuple with the
        /// same items still notifies.
        /// </summary>
        private Tuple<ICommandViewModel, ICommandViewModel> _StartSolveCommand;
        /// <summary>
        /// Gets or sets the start solve command.
        /// </summary>
        /// <value>
        /// The start solve command.
        /// </value>
        public Tuple<ICommandViewModel, ICommandViewModel> StartSolveCommand
        {
            get { return _StartSolveCommand; }
            set
            {
                if (_StartSolveCommand != value)
                {
                    _StartSolveCommand = value;
                    Notify("StartSolveCommand");
                }
            }
        }

        /// <summary>
        /// Replacing the collection notifies; adding or removing items goes through the
        /// collection's own change events.
        /// </summary>
        private ObservableCollection<Tuple<ICommandViewModel, ICommandViewModel>> _DisplayCommands;
        /// <summary>
        /// Gets or sets the display commands.
        /// </summary>
        /// <value>
        /// The display commands.
        /// </value>
        public ObservableCollection<Tuple<ICommandViewModel, ICommandViewModel>> DisplayCommands
        {
            get { return _DisplayCommands; }
            set
            {
                if (_DisplayCommands != value)
                {
                    _DisplayCommands = value;
                    Notify("DisplayCommands");
                }
            }
        }

        /// <summary>
        /// Independent of DisplayCommands; setting one does not change the other.
        /// </summary>
        private bool _DisplayCommandsShown;
        /// <summary>
        /// Gets or sets a value indicating whether the [display commands shown].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [display commands shown]; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayCommandsShown
        {
            get { return _DisplayCommandsShown; }
            set
            {
                if (_DisplayCommandsShown != value)
                {
                    _DisplayCommandsShown = value;
                    Notify("DisplayCommandsShown");
                }
            }
        }

        /// <summary>
        /// Plain flag with no side effects; whatever sets it must also clear it when solving ends.
        /// </summary>
        private bool _IsSolving;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is solving.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is solving; otherwise, <c>false</c>.
        /// </value>
        public bool IsSolving
        {
            get { return _IsSolving; }
            set
            {
                if (_IsSolving != value)
                {
                    _IsSolving = value;
                    Notify("IsSolving");
                }
            }
        }
    }
}
