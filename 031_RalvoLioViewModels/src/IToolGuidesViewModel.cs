using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Collections.Generic;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents a grid containing tool guides.
    /// </summary>
    public interface IToolGuidesViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Get the list of tool guides
        /// </summary>
        IEnumerable<IEnumerable<IEnumerable<ICommandViewModel>>> Commands { get; }

        /// <summary>
        /// Gets the position of them.
        /// </summary>
        ToolGuidePosition Position { get; }

        /// <summary>
        /// Gets options for tool.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<IOptionBaseViewModel> Options { get; }
    }
}
