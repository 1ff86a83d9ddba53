namespace RalvoLio.ViewModels
{
    /// <summary>
    /// The view model for an application instance, contains root objects for interfacing with all of the application's top-level UI
    /// </summary>
    public interface IViewModelsInstance : IBaseViewModel
    {
        /// <summary>
        /// Gets the manager presenting localized string resources
        /// </summary>
        IResourceManagerViewModel ResourceManager { get; }

        /// <summary>
        /// Gets the manager presenting the appearance of document windows for OblaLio
        /// </summary>
        IAppearanceManagerViewModel AppearanceManager { get; }

        /// <summary>
        /// Gets the viewmodel for the overlay (e.g. a viewmodel for the adorners overlaid on all document windows).
        /// </summary>
        IDesignWindowOverlayViewModel Overlays { get; }

        /// <summary>
        /// Gets the viewmodel for the special results overlays.
        /// </summary>
        ISpecialResultsViewModel SpecialResults { get; }

        /// <summary>
        /// Gets the viewmodel for the status bar for this instance.
        /// </summary>
        IStatusBarViewModel Status { get; }

        /// <summary>
        /// Gets an object model for the minimal ui elements.
        /// </summary>
        IMinimalViewModel Minimal { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the Cockpit UI is Enabled
        /// </summary>
        bool CockpitEnabled { get; set; }

        /// <summary>
        /// Gets an object model for the tools shown within the ribbon interface.
        /// </summary>
        ICockpitViewModel Cockpit { get; }
    }
}
