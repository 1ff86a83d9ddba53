namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A list box treatment view-model.
    /// </summary>
    public interface IBaseListBoxTreatmentViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets item indicator treatment.
        /// </summary>
        OptionIndicatorTreatment IndicatorTreatment { get; set; }

        /// <summary>
        /// Gets or sets item track treatment.
        /// </summary>
        OptionTrackTreatment TrackTreatment { get; set; }
    }
}
