using Melmedex.Toolkit.Wpf.ViewModels;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using RalvoLio.ViewModels;
using OblaLio.ViewModels.Toolkit.Options;
using System.Runtime.CompilerServices;

namespace OblaLio.ViewModels
{
    /// <summary>
    /// The view object for the welcome panel.
    /// </summary>
    internal class DiscoveryWelcomeViewModel : ViewModelBase, IDiscoveryWelcomeViewModel
    {
        /// <summary>
        /// Gets or sets the view object for the start button.
        /// </summary>
        public IOptionButtonViewModel Start
        {
            // SetProperty raises change notification, so a replacement button is picked up by
            // bindings.
            get => _start;
            set => SetProperty(ref _start, value);
        }

        /// <summary>
        /// The default start button is created with the key "DiscoveryWelcomeStart"; the three
        /// flags are passed to the toolkit constructor unchanged.
        /// </summary>
        private IOptionButtonViewModel _start = new MelmedexOptionButtonViewModel("DiscoveryWelcomeStart", false, true, false);
    }
}
