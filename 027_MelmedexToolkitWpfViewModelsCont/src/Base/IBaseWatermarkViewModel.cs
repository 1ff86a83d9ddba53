namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// A watermark view-model.
    /// </summary>
    public interface IBaseWatermarkViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets watermark that is displayed when there is no input.
        /// </summary>
        string Watermark { get; set; }
    }
}
