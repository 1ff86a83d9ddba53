namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A guided help view-model.
    /// </summary>
    public interface IBaseGuidedHelpViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets guided help key.
        /// </summary>
        string GuidedHelpKey { get; }
    }
}
