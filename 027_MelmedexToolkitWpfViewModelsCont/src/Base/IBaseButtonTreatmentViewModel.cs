namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A button treatment view-model.
    /// </summary>
    public interface IBaseButtonTreatmentViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets button treatment.
        /// </summary>
        OptionButtonTreatment ButtonTreatment { get; set; }
    }
}
