using System;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// An overlay contains the UI elements that are placed over the ModelSpace view, and are available whenever a Cockpit
    /// object is either invoked or displayed. Overlays may also contain global UI elements such as the Status Bar or
    /// MetricsDisplay, which are composites of single UI widgets contained in a StackPanel or UniformGrid.
    /// </summary>
    /// <remarks>
    /// The overall integrity of the Overlay UI must be preserved when writing the UI. This UI is designed for use by third
    /// party developers experienced in WPF and is subject to WPF UI API changes outside of breaking API changes.
    /// </remarks>
    public interface IOverlayBaseViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether the overlay is visible.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Event fired when the visibility of the overlay changes.
        /// </summary>
        event EventHandler VisibleChanged;
    }
}
