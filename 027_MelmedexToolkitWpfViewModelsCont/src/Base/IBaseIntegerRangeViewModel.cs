namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// An integer range view-model.
    /// </summary>
    public interface IBaseIntegerRangeViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets minimum.
        /// </summary>
        int Minimum { get; set; }

        /// <summary>
        /// Gets or sets maximum.
        /// </summary>
        int Maximum { get; set; }
    }
}
