namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A button text type view-model.
    /// </summary>
    public interface IBaseButtonTextTypeViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets button text type.
        /// </summary>
        OptionButtonTextType ButtonTextType { get; set; }
    }
}
