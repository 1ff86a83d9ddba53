namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// Unlike the other option models, this one derives from ViewModelBase, so it is not itself an
    /// IOptionBaseViewModel and cannot go into an Options list.
    /// </summary>
    public class OptionToolTipViewModel : ViewModelBase, IOptionToolTipViewModel
    {
        private string _text;
        private object _imageKey;
        private object _imageSource;
        private OptionStretch _imageStretch = OptionStretch.Uniform;
        /// <summary>
        /// The default image is the 28 size, larger than the toggle button's default of 16.
        /// </summary>
        private OptionImageSize _imageSize = OptionImageSize.Size28;
        private OptionImageSizeConstraint _imageSizeConstraint;
        private OptionLayoutPosition _imagePosition;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        private OptionHorizontalAlignment _horizontalAlignment;
        private string _header;
        private string _footer;
        /// <summary>
        /// The option this tooltip describes is held as a plain reference that starts null; setting
        /// it does not link the option back to this tooltip.
        /// </summary>
        private IOptionBaseViewModel _option;

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        /// <summary>
        /// Gets or sets the image key.
        /// </summary>
        public object ImageKey
        {
            get { return _imageKey; }
            set { SetProperty(ref _imageKey, value); }
        }

        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        public object ImageSource
        {
            get { return _imageSource; }
            set { SetProperty(ref _imageSource, value); }
        }

        /// <summary>
        /// Gets or sets the image stretch.
        /// </summary>
        public OptionStretch ImageStretch
        {
            get { return _imageStretch; }
            set { SetProperty(ref _imageStretch, value); }
        }

        /// <summary>
        /// Gets or sets the image size.
        /// </summary>
        public OptionImageSize ImageSize
        {
            get { return _imageSize; }
            set { SetProperty(ref _imageSize, value); }
        }

        /// <summary>
        /// Gets or sets the image size constraint.
        /// </summary>
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get { return _imageSizeConstraint; }
            set { SetProperty(ref _imageSizeConstraint, value); }
        }

        /// <summary>
        /// Gets or sets the image position.
        /// </summary>
        public OptionLayoutPosition ImagePosition
        {
            get { return _imagePosition; }
            set { SetProperty(ref _imagePosition, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment.
        /// </summary>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { SetProperty(ref _horizontalAlignment, value); }
        }

        /// <summary>
        /// Gets or sets the vertical alignment.
        /// </summary>
        public OptionVerticalAlignment VerticalAlignment
        {
            get { return _verticalAlignment; }
            set { SetProperty(ref _verticalAlignment, value); }
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        public string Header
        {
            get { return _header; }
            // Header and Footer start as null, so a view has to handle the case where neither is
            // set.
            set { SetProperty(ref _header, value); }
        }

        /// <summary>
        /// Gets or sets the footer.
        /// </summary>
        public string Footer
        {
            get { return _footer; }
            set { SetProperty(ref _footer, value); }
        }

        /// <summary>
        /// Gets or sets the option.
        /// </summary>
        public IOptionBaseViewModel Option
        {
            get { return _option; }
            set { SetProperty(ref _option, value); }
        }
    }
}
