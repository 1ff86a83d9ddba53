namespace RalvoLio.ViewModels.Overlay
{
    using System.Collections.ObjectModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;

    /// <summary>
    /// Used to display the VCC menu.
    /// </summary>
    public interface IVccMenuViewModel
    {
        /// <summary>
        /// The views that the user interacts with.
        /// </summary>
        ObservableCollection<IRadialButtonViewModel> Views { get; set; }

        /// <summary>
        /// The actions the user interacts with.
        /// </summary>
        ObservableCollection<IRadialButtonViewModel> Actions { get; set; }
    }
}
