namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An flyout view-model interface.
    /// </summary>
    public interface IBaseFlyoutViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets property indicating whether control is currently flying out.
        /// </summary>
        bool Opened { get; set; }

        /// <summary>
        /// Gets or sets property indicating whether control remain open.
        /// </summary>
        bool Pinned { get; set; }

        /// <summary>
        /// Gets or sets treatment of flyout.
        /// </summary>
        OptionFlyoutTreatment FlyoutTreatment { get; set; }
    }
}
