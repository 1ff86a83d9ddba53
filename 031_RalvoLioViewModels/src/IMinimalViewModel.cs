namespace RalvoLio.ViewModels
{
    /// <summary>Interface representing the minimal user interface elements</summary>
    public interface IMinimalViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets the overlay for the <see cref="IRibbonViewModel"/>.
        /// </summary>
        IRibbonViewModel Ribbon { get; }

        /// <summary>
        /// Gets the overlay for the <see cref="IHeadsUpDisplayViewModel"/>.
        /// </summary>
        IHeadsUpDisplayViewModel HeadsUp { get; }
    }
}
