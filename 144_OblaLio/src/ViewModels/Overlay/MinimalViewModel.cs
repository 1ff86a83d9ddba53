using RalvoLio.ViewModels;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// The implementation of IMinimalViewModel for OblaLio's Immersive UI.
    /// </summary>
    internal class MinimalViewModel : OverlayBaseViewModel, IMinimalViewModel
    {
        /// <summary>
        /// Setters are private and never called here, so both stay null.
        /// </summary>
        public IRibbonViewModel Ribbon { get; private set; }
        public IHeadsUpDisplayViewModel HeadsUp { get; private set; }
    }
}
