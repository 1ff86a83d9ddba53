namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// A checkable view-model interface.
    /// </summary>
    public interface IBaseCheckableThreeStateViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets property indicating whether control is checked.
        /// </summary>
        bool? Checked { get; set; }
    }

    /// <summary>
    /// A checkable view-model interface.
    /// </summary>
    public interface IBaseCheckableViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets property indicating whether control is checked.
        /// </summary>
        bool Checked { get; set; }
    }
}
