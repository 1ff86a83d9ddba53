/*
 * Holds the display settings for an option that shows only an image: an untyped key and source,
 * plus stretch, size and size-constraint choices. Each property returns its private field and
 * writes through the base class's SetProperty, passing that field by reference. Stretch defaults
 * to None, size to MediumMedium, and the constraint to its enum's zero value.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionImageViewModel : OptionBaseViewModel, IOptionImageViewModel
    {
        /// <inheritdoc cref="IOptionImageViewModel.ImageKey" />
        private object _imageKey;
        /// <summary>
        /// Neither ImageKey nor ImageSource is validated here. Both may be null, which is also
        /// their starting value.
        /// </summary>
        public object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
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

        /// <inheritdoc cref="IOptionImageViewModel.ImageSize" />
        private OptionImageSize _imageSize = OptionImageSize.MediumMedium;
        public OptionImageSize ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        /// <inheritdoc cref="IOptionImageViewModel.ImageSizeConstraint" />
        private OptionImageSizeConstraint _imageSizeConstraint;
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }
    }
}
