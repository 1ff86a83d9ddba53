using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents the panel bar for the <see cref="ISpecialResultsViewModel"/>.
    /// </summary>
    public interface ISpecialResultsPanelBarViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets or sets a collection with root commands for this panel.
        /// </summary>
        ObservableCollection<ICommandViewModel> RootCommands { get; set; }
    }
}
