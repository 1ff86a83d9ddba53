namespace RalvoLio.ViewModels.Overlay
{
    using System.Collections.ObjectModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;

    /// <summary>
    /// Used to display the arc menu.
    /// </summary>
    public interface IArcMenuViewModel
    {
        /// <summary>
        /// The arc menu the user interacts with.
        /// </summary>
        ObservableCollection<IRadialButtonViewModel> ArcMenu { get; set; }

        /// <summary>
        /// The pie menu the user interacts with.
        /// </summary>
        ObservableCollection<IRadialButtonViewModel> PieMenu { get; set; }
    }
}
