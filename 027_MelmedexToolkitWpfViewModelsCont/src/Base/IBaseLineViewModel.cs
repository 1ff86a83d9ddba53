namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Drawing;
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A line view-model.
    /// </summary>
    public interface IBaseLineViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets type of line.
        /// </summary>
        OptionLineType LineType { get; set; }

        /// <summary>
        /// Gets or sets size of line.
        /// </summary>
        OptionLineSize LineSize { get; set; }

        /// <summary>
        /// Gets or sets color of line.
        /// </summary>
        Color LineColor { get; set; }

        /// <summary>
        /// Gets or sets boolean that line color should use the theme foreground.
        /// </summary>
        bool UseThemeForeground { get; set; }
    }
}
