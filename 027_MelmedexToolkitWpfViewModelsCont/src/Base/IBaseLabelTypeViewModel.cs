namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A label type view-model.
    /// </summary>
    public interface IBaseLabelTypeViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets type of label.
        /// </summary>
        OptionLabelType Type { get; set; }
    }
}
