/*
 * Holds the bindable state of one list item: its text and its image settings, with each setter
 * passing the value to the inherited SetProperty. This class implements the item interface that
 * the filter box and list box view models use for Values and SelectedValue. Image size defaults to
 * Medium and stretch to Uniform, while text, key and source start null.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Record that represents an option specialized list item.
    /// </summary>
    public class OptionSpecializedListItemViewModel : OptionBaseViewModel, IOptionSpecializedListItemViewModel
    {
        #region Properties

        /// <summary>
        /// The text starts null, not empty, so code that displays it must handle a missing label.
        /// </summary>
        private string _text;
        /// <inheritdoc/>
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        private OptionImageSize _imageSize = OptionImageSize.Medium;
        /// <inheritdoc/>
        public OptionImageSize ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        /// <summary>
        /// With no initializer, the size constraint starts at the zero value of
        /// OptionImageSizeConstraint.
        /// </summary>
        private OptionImageSizeConstraint _imageSizeConstraint;
        /// <inheritdoc/>
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }

        /// <summary>
        /// ImageKey and ImageSource are both plain objects that are set independently, and this
        /// class does not choose between them when both are set.
        /// </summary>
        private object _imageKey;
        /// <inheritdoc/>
        public object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }

        private object _imageSource;
        /// <inheritdoc/>
        public object ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        private OptionStretch _imageStretch = OptionStretch.Uniform;
        /// <inheritdoc/>
        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }

        #endregion
    }
}
