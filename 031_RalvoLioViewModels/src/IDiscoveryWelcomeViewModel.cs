using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// The welcome panel: the button that starts the program from it.
    /// </summary>
    public interface IDiscoveryWelcomeViewModel
    {
        /// <summary>
        /// Gets or sets the start button.
        /// </summary>
        IOptionButtonViewModel Start { get; set; }
    }
}
