namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An editable view-model interface.
    /// </summary>
    public interface IBaseEditableViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets property indicating whether control is in edit mode.
        /// </summary>
        bool Editing { get; set; }
    }
}
