namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// A pan zoom view-model.
    /// </summary>
    public interface IBasePanZoomViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets ZoomCommand.
        /// </summary>
        ICommand ZoomCommand { get; set; }

        /// <summary>
        /// Gets or sets PanCommand.
        /// </summary>
        ICommand PanCommand { get; set; }
    }
}
