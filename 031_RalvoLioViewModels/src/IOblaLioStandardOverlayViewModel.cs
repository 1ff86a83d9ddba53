using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Implements the standard overlay elements for OblaLio.
    /// </summary>
    public interface IOblaLioStandardOverlayViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets a collection of modes displayed in the top right corner.
        /// </summary>
        ObservableCollection<IModeViewModel> Modes { get; }

        /// <summary>
        /// Gets the toolguides object model.
        /// </summary>
        IToolGuidesViewModel ToolGuides { get; }

        /// <summary>
        /// Gets or sets the message to display in the top text area of the screen.
        /// </summary>
        string Message { get; set; }
    }
}
