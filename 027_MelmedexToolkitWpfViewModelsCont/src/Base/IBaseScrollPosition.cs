namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A scroll position view-model.
    /// </summary>
    public interface IBaseScrollPosition : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets vertical scroll position.
        /// </summary>
        OptionVerticalScrollPosition VerticalScrollPosition { get; set; }

        /// <summary>
        /// Gets or sets horizontal scroll position.
        /// </summary>
        OptionHorizontalScrollPosition HorizontalScrollPosition { get; set; }
    }
}
