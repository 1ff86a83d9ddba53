namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A text box treatment view-model.
    /// </summary>
    public interface IBaseTextBoxTreatmentViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets textbox treatment of control.
        /// </summary>
        OptionTextBoxTreatment TextBoxTreatment { get; set; }
    }
}
