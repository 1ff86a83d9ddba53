namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Input;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A color chooser view-model interface.
    /// </summary>
    public interface IBaseColorChooserViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets command.
        /// </summary>
        ICommand Command { get; set; }

        /// <summary>
        /// Gets or sets initial color value.
        /// </summary>
        Color InitialColor { get; set; }
    }

    /// <summary>
    /// A color preview view-model interface.
    /// </summary>
    public interface IBaseColorPreviewViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets property indicating whether a color is currently being previewed.
        /// </summary>
        bool IsColorPreviewing { get; }

        /// <summary>
        /// Gets color value currently selected.
        /// </summary>
        Color PreviewValue { get; }

        /// <summary>
        /// Gets or sets duration between value changes before preview raised.
        /// </summary>
        OptionDuration PreviewDelay { get; set; }
    }

    /// <summary>
    /// A color selector view-model interface.
    /// </summary>
    public interface IBaseColorSelectorViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets function called to retrieve name of specified color.
        /// </summary>
        Func<Color, string> ColorNameCallback { get; set; }

        /// <summary>
        /// Gets or sets maximum number of columns to display. 
        /// </summary>
        int MaxColumns { get; set; }

        /// <summary>
        /// Gets or sets color value selected.
        /// </summary>
        Color Value { get; set; }

        /// <summary>
        /// Gets or sets palette of colors used to create color swatch grid.
        /// </summary>
        ObservableCollection<Color> Palette { get; set; }

        /// <summary>
        /// Gets or sets image size.
        /// </summary>
        OptionImageSize ImageSize { get; set; }
    }
}
