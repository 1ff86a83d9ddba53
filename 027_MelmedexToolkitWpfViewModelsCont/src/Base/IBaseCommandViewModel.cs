namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// An command view-model.
    /// </summary>
    public interface IBaseCommandViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets command associated with control.
        /// </summary>
        ICommand Command { get; set; }

        /// <summary>
        /// Gets or sets data to be passed as argument to command.
        /// </summary>
        object CommandParameter { get; set; }
    }
}
