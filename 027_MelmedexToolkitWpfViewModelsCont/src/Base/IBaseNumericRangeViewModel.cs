namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// An numeric range view-model.
    /// </summary>
    public interface IBaseNumericRangeViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets minimum.
        /// </summary>
        double Minimum { get; set; }

        /// <summary>
        /// Gets or sets maximum.
        /// </summary>
        double Maximum { get; set; }
    }
}
