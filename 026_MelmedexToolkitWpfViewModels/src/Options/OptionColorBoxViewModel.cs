/*
 * Holds the settings for a colour box option: the chosen colour, a preview colour with its own
 * flag and delay, a palette, image settings, a column limit and a callback that maps a colour to a
 * name. Each property returns a private field and writes it through the inherited SetProperty, and
 * no property depends on another. It carries the same value, preview, palette, size, callback and
 * column fields as OptionColorPaletteViewModel, and adds an image key, source and stretch.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Option color box view model class.
    /// </summary>
    public class OptionColorBoxViewModel : OptionBaseViewModel, IOptionColorBoxViewModel
    {
        private Color _value;
        private OptionDuration _previewDelay = OptionDuration.Medium;
        private bool _isPreviewing;
        /// <summary>
        /// Color.Empty is the same as default(Color), so PreviewValue and the unset _value start
        /// out equal on a new instance.
        /// </summary>
        private Color _previewValue = Color.Empty;
        private OptionImageSize _imageSize;
        /// <summary>
        /// Starts null, and nothing in this class invokes it; it is only stored and returned.
        /// </summary>
        private Func<Color, string> _colorNameCallback;
        /// <summary>
        /// Stays at 0 unless it is set, as in OptionColorPaletteViewModel, and the setter accepts
        /// any int.
        /// </summary>
        private int _maxColumns;
        private object _imageKey;
        private object _imageSource;
        private OptionStretch _imageStretch = OptionStretch.Uniform;
        /// <summary>
        /// Starts null, unlike the collaborators list, so Palette must be assigned before its
        /// contents are read.
        /// </summary>
        private ObservableCollection<Color> _palette;

        /// <inheritdoc cref="IOptionColorBoxViewModel.Value"/>
        public Color Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        /// <inheritdoc cref="IOptionColorBoxViewModel.IsColorPreviewing"/>
        public bool IsColorPreviewing
        {
            // IsColorPreviewing is backed by _isPreviewing, so look for that field name when
            // tracing writes.
            get => _isPreviewing;
            set => SetProperty(ref _isPreviewing, value);
        }

        /// <inheritdoc cref="IOptionColorBoxViewModel.PreviewDelay"/>
        public OptionDuration PreviewDelay
        {
            get => _previewDelay;
            set => SetProperty(ref _previewDelay, value);
        }

        /// <inheritdoc cref="IOptionColorBoxViewModel.PreviewValue"/>
        public Color PreviewValue
        {
            get => _previewValue;
            set => SetProperty(ref _previewValue, value);
        }

        /// <inheritdoc cref="IOptionColorBoxViewModel.ImageSize"/>
        public OptionImageSize ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        /// <inheritdoc cref="IOptionColorBoxViewModel.ColorNameCallback"/>
        public Func<Color, string> ColorNameCallback
        {
            get => _colorNameCallback;
            set => SetProperty(ref _colorNameCallback, value);
        }

        /// <inheritdoc cref="IOptionColorBoxViewModel.MaxColumns"/>
        public int MaxColumns
        {
            get => _maxColumns;
            set => SetProperty(ref _maxColumns, value);
        }

        /// <inheritdoc cref="IOptionColorBoxViewModel.ImageKey"/>
        public object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }

        /// <inheritdoc cref="IOptionColorBoxViewModel.ImageSource"/>
        public object ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        /// <inheritdoc cref="IOptionColorBoxViewModel.ImageStretch"/>
        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }

        /// <inheritdoc cref="IOptionColorBoxViewModel.Palette"/>
        public ObservableCollection<Color> Palette
        {
            get => _palette;
            set => SetProperty(ref _palette, value);
        }
    }
}
