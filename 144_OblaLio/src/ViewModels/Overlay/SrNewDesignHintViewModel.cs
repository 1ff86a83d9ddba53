using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Overlay;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// The implementation of ISrNewDesignHintViewModel for OblaLio's Immersive UI.
    /// </summary>
    internal class SrNewDesignHintViewModel : OverlayBaseViewModel, ISrNewDesignHintViewModel
    {
        private string _Hint;
        /// <summary>
        /// Gets or sets the hint text to show next to the model
        /// </summary>
        /// <value>
        /// The hint text
        /// </value>
        public string Hint
        {
            get { return _Hint; }
            set
            {
                // String equality, so assigning identical text raises no notification.
                if (_Hint != value)
                {
                    _Hint = value;
                    Notify("Hint");
                }
            }
        }
    }
}
