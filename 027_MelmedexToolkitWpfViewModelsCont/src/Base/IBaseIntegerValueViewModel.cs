namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// A integer value view-model.
    /// </summary>
    public interface IBaseIntegerValueViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets integer value of control.
        /// </summary>
        int Value { get; set; }
    }
}
