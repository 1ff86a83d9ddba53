namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// An numeric out of range messages view-model.
    /// </summary>
    public interface IBaseNumericOutOfRangeMessagesViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets message for exceeding minimum.
        /// </summary>
        string OutOfRangeMinimumMessage { get; set; }

        /// <summary>
        /// Gets or sets message for exceeding maximum.
        /// </summary>
        string OutOfRangeMaximumMessage { get; set; }
    }
}
