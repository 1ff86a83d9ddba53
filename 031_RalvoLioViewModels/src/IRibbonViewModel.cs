using RalvoLio.ViewModels.Options;
using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// The Ribbon contain tabs of UI elements that are switched between based on current modeling mode (e.g. making a
    /// sketch, editing a body, etc...), and a left edge menu that contain tools from which Cockpit UI is invoked.
    /// </summary>
    public interface IRibbonViewModel : IOverlayBaseViewModel, IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets a collection of tabs for the ribbon to display
        /// </summary>
        ObservableCollection<IRibbonTabViewModel> Tabs { get; }

        /// <summary>
        /// Gets the the ribbon menu viewmodel
        /// </summary>
        IRibbonMenuViewModel Menu { get; }

        /// <summary>
        /// Gets additional options displayed in the top-left area of the ribbon
        /// </summary>
        IToolOptionsContainerViewModel Options { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the ribbon is expanded or collapsed
        /// </summary>
        bool Expanded { get; set; }
    }
}
