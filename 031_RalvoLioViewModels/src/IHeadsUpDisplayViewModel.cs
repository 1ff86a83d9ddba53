using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Interface representing the Heads Up Display for the <see cref="IMinimalViewModel"/>.
    /// </summary>
    public interface IHeadsUpDisplayViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets or sets the active tool
        /// </summary>
        ICommandViewModel ActiveTool { get; set; }

        /// <summary>
        /// Gets a collection of mini tool buttons
        /// </summary>
        ObservableCollection<ICommandViewModel> MiniTools { get; set; }

        /// <summary>
        /// Gets the toolguides object model.
        /// </summary>
        IToolGuidesViewModel ToolGuides { get; }
    }
}
