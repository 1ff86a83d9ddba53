using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents the overlay used for Special Results.
    /// </summary>
    public interface ISpecialResultsViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets the SpecialResultsWelcome
        /// </summary>
        ISpecialResultsWelcomeViewModel SpecialResultsWelcome { get; }

        /// <summary>
        /// Gets the SpecialResultsGlobal
        /// </summary>
        ISpecialResultsGlobalBarViewModel SpecialResultsGlobal { get; }

        /// <summary>
        /// Gets the SpecialResultsMain
        /// </summary>
        ISpecialResultsMainToolBarViewModel SpecialResultsMain { get; }

        /// <summary>
        /// Gets the SpecialResultsPanel
        /// </summary>
        ISpecialResultsPanelBarViewModel SpecialResultsPanel { get; }

        /// <summary>
        /// Gets the Special Results legend
        /// </summary>
        ISrLegendViewModel Legend { get; }

        /// <summary>
        /// Gets or sets a collection of display options.
        /// </summary>
        IOptionContainerViewModel DisplayOptionsContainer { get; set; }

        /// <summary>
        /// Gets the Special Results new design hint.
        /// </summary>
        ISrNewDesignHintViewModel SpecialResultsHint { get; }

        /// <summary>
        /// Gets the Special Results Cockpit
        /// </summary>
        ICockpitViewModel Cockpit { get; }

        /// <summary>
        /// Gets whether the cockpit is visible.
        /// </summary>
        bool IsCockpitVisible { get; }

        /// <summary>
        /// Gets the state of the Arc display command.
        /// </summary>
        bool ShowArc { get; set; }

        /// <summary>
        /// Gets the state of the Vcc display command.
        /// </summary>
        bool ShowVcc { get; set; }
        
        /// <summary>
        /// Gets value if control bar is visible.
        /// </summary>
        bool AreControlBarsVisible { get; }

        /// <summary>
        /// Gets RibbonTabCommands representing each 'phase' - to drive the enforced phase legends
        /// </summary>
        ObservableCollection<ICommandViewModel> Phases { get; }

        /// <summary>
        /// Gets whether the tool options is visible or not.
        /// </summary>
        bool IsToolOptionsVisible { get; set; }
        /// <summary>
        /// Gets whether the tool options is pinned or not.
        /// </summary>
        bool IsToolOptionsPinned { get; set; }
        /// <summary>
        /// Gets or sets the active tool options model.
        /// </summary>
        ICommandViewModel ActiveToolOptionsCommand { get; set; }
        /// <summary>
        /// Gets or sets the command for exiting the active tool
        /// </summary>
        ICommandViewModel ExitActiveToolCommand { get; set; }

        /// <summary>
        /// Show the Special Results tool options.
        /// </summary>
        /// <param name="show">Show or Hide</param>
        void ShowSrToolOptions(bool show);

        /// <summary>
        /// StopMouseLeaveTimer.
        /// </summary>
        void StopMouseLeaveTimer();
        /// <summary>
        /// StartMouseLeaveTimer.
        /// </summary>
        void StartMouseLeaveTimer();

        /// <summary>
        /// Update the Special Results overlay controls visibility.
        /// </summary>
        /// <param name="vis">The overlay visibility.</param>
        void UpdateSrControlOverlays(bool vis);
    }
}
