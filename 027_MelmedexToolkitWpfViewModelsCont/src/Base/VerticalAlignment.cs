namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An alignable button content interface.
    /// </summary>
    public interface IBaseAlignableButtonContentViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets horizontal alignment of button content.
        /// </summary>
        OptionHorizontalAlignment HorizontalButtonContentAlignment { get; set; }

        /// <summary>
        /// Gets or sets vertical alignment of button content.
        /// </summary>
        OptionVerticalAlignment VerticalButtonContentAlignment { get; set; }
    }

    /// <summary>
    /// An alignable button interface.
    /// </summary>
    public interface IBaseAlignableButtonViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets horizontal alignment of button.
        /// </summary>
        OptionHorizontalAlignment HorizontalButtonAlignment { get; set; }

        /// <summary>
        /// Gets or sets vertical alignment of button.
        /// </summary>
        OptionVerticalAlignment VerticalButtonAlignment { get; set; }
    }

    /// <summary>
    /// An alignable content interface.
    /// </summary>
    public interface IBaseAlignableContentViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets horizontal alignment of control content.
        /// </summary>
        OptionHorizontalAlignment HorizontalContentAlignment { get; set; }

        /// <summary>
        /// Gets or sets vertical alignment of control content.
        /// </summary>
        OptionVerticalAlignment VerticalContentAlignment { get; set; }
    }

    /// <summary>
    /// An alignable text interface.
    /// </summary>
    public interface IBaseAlignableTextViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets text wrapping within text block.
        /// </summary>
        OptionTextWrapping TextWrapping { get; set; }

        /// <summary>
        /// Gets or sets text alignment within text block.
        /// </summary>
        OptionTextAlignment TextAlignment { get; set; }

        /// <summary>
        /// Gets or sets text trimming within text block.
        /// </summary>
        OptionTextTrimming TextTrimming { get; set; }
    }

    /// <summary>
    /// An aligned interface.
    /// </summary>
    public interface IBaseAlignableViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets horizontal alignment of parent container.
        /// </summary>
        OptionHorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>
        /// Gets or sets vertical alignment of parent container.
        /// </summary>
        OptionVerticalAlignment VerticalAlignment { get; set; }
    }
}
