/*
 * Holds the settings for a colour palette option: the chosen colour, a preview colour with its own
 * flag and delay, the palette, the cell image size, a column limit, a naming callback and the
 * outer alignment. Every property returns a private field and writes it through the inherited
 * SetProperty, and none reads another. It repeats the value, preview, palette and callback fields
 * of OptionColorBoxViewModel, but replaces that class's image key, source and stretch with
 * horizontal and vertical alignment.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Option color palette view model class.
    /// </summary>
    public class OptionColorPaletteViewModel : OptionBaseViewModel, IOptionColorPaletteViewModel
    {
        private Color _value;
        /// <summary>
        /// Medium delay is the one explicit preview default, and _isPreviewing starts false.
        /// </summary>
        private OptionDuration _previewDelay = OptionDuration.Medium;
        private bool _isPreviewing;
        /// <summary>
        /// Color.Empty equals default(Color), so on a new instance this matches the unset _value.
        /// </summary>
        private Color _previewValue = Color.Empty;
        /// <summary>
        /// Null until assigned. Replacing the collection goes through the setter, but adding
        /// colours to an assigned collection does not.
        /// </summary>
        private ObservableCollection<Color> _palette;
        private OptionImageSize _imageSize;
        private Func<Color, string> _colorNameCallback;
        /// <summary>
        /// Stays at 0 unless it is set, and the setter does no range check.
        /// </summary>
        private int _maxColumns;
        /// <summary>
        /// Starts at Left and Top, whereas OptionComboBoxViewModel starts centred on both axes.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Left;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Top;

        /// <inheritdoc cref="IOptionColorPaletteViewModel.Value"/>
        public Color Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        /// <inheritdoc cref="IOptionColorPaletteViewModel.IsColorPreviewing"/>
        public bool IsColorPreviewing
        {
            get => _isPreviewing;
            set => SetProperty(ref _isPreviewing, value);
        }

        /// <inheritdoc cref="IOptionColorPaletteViewModel.PreviewDelay"/>
        public OptionDuration PreviewDelay
        {
            get => _previewDelay;
            set => SetProperty(ref _previewDelay, value);
        }

        /// <inheritdoc cref="IOptionColorPaletteViewModel.PreviewValue"/>
        public Color PreviewValue
        {
            get => _previewValue;
            set => SetProperty(ref _previewValue, value);
        }

        /// <inheritdoc cref="IOptionColorPaletteViewModel.Palette"/>
        public ObservableCollection<Color> Palette
        {
            get => _palette;
            set => SetProperty(ref _palette, value);
        }

        /// <inheritdoc cref="IOptionColorPaletteViewModel.ImageSize"/>
        public OptionImageSize ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        /// <inheritdoc cref="IOptionColorPaletteViewModel.ColorNameCallback"/>
        public Func<Color, string> ColorNameCallback
        {
            get => _colorNameCallback;
            set => SetProperty(ref _colorNameCallback, value);
        }

        /// <inheritdoc cref="IOptionColorPaletteViewModel.MaxColumns"/>
        public int MaxColumns
        {
            get => _maxColumns;
            set => SetProperty(ref _maxColumns, value);
        }

        /// <inheritdoc cref="IOptionColorPaletteViewModel.HorizontalAlignment"/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        /// <inheritdoc cref="IOptionColorPaletteViewModel.VerticalAlignment"/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }
    }
}
