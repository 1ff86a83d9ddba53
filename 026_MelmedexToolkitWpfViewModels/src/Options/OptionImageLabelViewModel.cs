/*
 * Holds the display settings for an option that pairs an image with a text label. It combines the
 * image properties of the image option with the text and label properties of the label option, and
 * adds separate alignment pairs for the image and for the text. Each property reads a private
 * backing field and writes through the base class's SetProperty, which gets that field by
 * reference. No property depends on another, so they can be set in any order.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Implements IOptionImageLabelViewModel. The initializers on the fields below are what a newly
    /// constructed instance reports before anything is assigned.
    /// </summary>
    public class OptionImageLabelViewModel : OptionBaseViewModel, IOptionImageLabelViewModel
    {
        /// <inheritdoc cref="IOptionImageViewModel.ImageKey" />
        private object _imageKey;
        /// <summary>
        /// ImageKey and ImageSource are both untyped objects, and this class applies no check or
        /// conversion to either. Both start null.
        /// </summary>
        public object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }

        /// <inheritdoc cref="IOptionImageViewModel.ImageSize" />
        public OptionImageSize ImageSize
        {
            // The backing field _imageSize is declared further down with the text fields, where it
            // starts at OptionImageSize.MediumMedium.
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        /// <inheritdoc cref="IOptionImageViewModel.ImageSource" />
        private object _imageSource;
        public object ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        /// <inheritdoc cref="IOptionImageViewModel.ImageStretch" />
        private OptionStretch _imageStretch = OptionStretch.None;
        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }

        /// <inheritdoc cref="IOptionImageViewModel.ImageSizeConstraint" />
        private OptionImageSizeConstraint _imageSizeConstraint;
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }

        /// <summary>
        /// Fields without an initializer (_text, _type, _textTrimming and _textSize) start at their
        /// type's default: null for the string and the zero value for each enum.
        /// </summary>
        private string _text;
        private OptionLabelType _type;
        private OptionImageSize _imageSize = OptionImageSize.MediumMedium;
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        private OptionTextTrimming _textTrimming;
        private OptionTextSize _textSize;
        /// <summary>
        /// Text alignment defaults to Center, and the image and the text both default to centred
        /// horizontally and Top vertically, so an unconfigured instance reports the same placement
        /// for both.
        /// </summary>
        private OptionTextAlignment _textAlignment = OptionTextAlignment.Center;
        private OptionHorizontalAlignment _imageHorizontalAlignment = OptionHorizontalAlignment.Center;
        private OptionVerticalAlignment _imageVerticalAlignment = OptionVerticalAlignment.Top;
        private OptionHorizontalAlignment _textHorizontalAlignment = OptionHorizontalAlignment.Center;
        private OptionVerticalAlignment _textVerticalAlignment = OptionVerticalAlignment.Top;

        /// <inheritdoc cref="IOptionLabelViewModel.Text" />
        public string Text
        {
            // Text is not replaced by any fallback here, so reads before assignment return null.
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <inheritdoc cref="IOptionLabelViewModel.Type" />
        public OptionLabelType Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        /// <inheritdoc cref="IOptionTextViewModel.TextWrapping" />
        public OptionTextWrapping TextWrapping
        {
            get => _textWrapping;
            set => SetProperty(ref _textWrapping, value);
        }

        /// <inheritdoc cref="IOptionTextViewModel.TextAlignment" />
        public OptionTextAlignment TextAlignment
        {
            get => _textAlignment;
            set => SetProperty(ref _textAlignment, value);
        }

        /// <inheritdoc cref="IOptionTextViewModel.TextTrimming" />
        public OptionTextTrimming TextTrimming
        {
            get => _textTrimming;
            set => SetProperty(ref _textTrimming, value);
        }

        /// <inheritdoc cref="IOptionTextViewModel.TextSize" />
        public OptionTextSize TextSize
        {
            get => _textSize;
            set => SetProperty(ref _textSize, value);
        }

        /// <inheritdoc cref="IOptionImageLabelViewModel.ImageHorizontalAlignment" />
        public OptionHorizontalAlignment ImageHorizontalAlignment
        {
            // The image and the text each have their own horizontal and vertical alignment, where
            // the plain label option has a single pair. Setting one pair leaves the other pair
            // unchanged.
            get => _imageHorizontalAlignment;
            set => SetProperty(ref _imageHorizontalAlignment, value);
        }

        /// <inheritdoc cref="IOptionImageLabelViewModel.ImageVerticalAlignment" />
        public OptionVerticalAlignment ImageVerticalAlignment
        {
            get => _imageVerticalAlignment;
            set => SetProperty(ref _imageVerticalAlignment, value);
        }

        /// <inheritdoc cref="IOptionImageLabelViewModel.TextHorizontalAlignment" />
        public OptionHorizontalAlignment TextHorizontalAlignment
        {
            get => _textHorizontalAlignment;
            set => SetProperty(ref _textHorizontalAlignment, value);
        }

        /// <inheritdoc cref="IOptionImageLabelViewModel.TextVerticalAlignment" />
        public OptionVerticalAlignment TextVerticalAlignment
        {
            get => _textVerticalAlignment;
            set => SetProperty(ref _textVerticalAlignment, value);
        }
    }
}
