using System;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents the global bar for the <see cref="ISpecialResultsViewModel"/>.
    /// </summary>
    public interface ISpecialResultsGlobalBarViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets or sets status of the create new solution command.
        /// </summary>
        ICommandViewModel CreateNewSolutionCommand { get; set; }

        /// <summary>
        /// Gets or sets the start and stop solving commands.
        /// </summary>
        Tuple<ICommandViewModel,ICommandViewModel> StartSolveCommand { get; set; }

        /// <summary>
        /// Gets or sets the commands shown in the options menu.
        /// </summary>
        ObservableCollection<Tuple<ICommandViewModel, ICommandViewModel>> DisplayCommands { get; set; }

        /// <summary>
        /// Gets or sets whether the display commands are shown (checked).
        /// </summary>
        bool DisplayCommandsShown { get; set; }
        /// <summary>
        /// Gets or sets if solve is currently running.
        /// </summary>
        bool IsSolving { get; set; }
    }
}
