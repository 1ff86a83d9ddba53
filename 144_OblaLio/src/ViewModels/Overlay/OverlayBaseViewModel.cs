using System;
using RalvoLio.ViewModels;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// The base implementation of IOverlayBaseViewModel for the Immersive UI
    /// </summary>
    public class OverlayBaseViewModel : BaseViewModel, IOverlayBaseViewModel
    {
        private bool _Visible;
        /// <summary>
        /// Gets or sets the visibility.
        /// </summary>
        /// <value>
        /// The visibility.
        /// </value>
        public bool Visible
        {
            get { return _Visible; }
            set
            {
                // Notify and VisibleChanged fire only on a real change, so setting the same value
                // twice raises nothing.
                if (_Visible != value)
                {
                    _Visible = value;
                    Notify("Visible");

                    // The handler is raised with this instance as sender.
                    if (VisibleChanged != null)
                        VisibleChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Occurs when visible is changed.
        /// </summary>
        public event EventHandler VisibleChanged;
    }
}
