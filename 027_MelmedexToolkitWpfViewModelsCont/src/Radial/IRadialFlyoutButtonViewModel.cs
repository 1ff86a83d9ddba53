namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial
{
    /// <summary>
    /// A button of a radial menu that opens a flyout of further options.
    /// </summary>
    public interface IRadialFlyoutButtonViewModel : IRadialButtonViewModel
    {
        /// <summary>
        /// Gets whether the flyout stays open after one of its options is used.
        /// </summary>
        bool StaysOpen { get; }
    }
}
