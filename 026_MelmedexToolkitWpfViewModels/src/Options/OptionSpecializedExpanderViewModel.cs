/*
 * Holds the bindable state of an expander option: its treatment, expand direction, image settings,
 * child options, layout orientation, open state, alignments for the whole control, its content and
 * its button, and an optional header option. Every property pairs a private backing field with a
 * setter that hands the new value to the inherited SetProperty instead of assigning the field
 * directly. Fields with an initializer start at the stated member, and the rest start at null,
 * false or their enum's zero value. Nothing in this class checks one property against another or
 * derives one from another.
 */
using System.Collections.ObjectModel;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Record that represents an option expander component.
    /// </summary>
    public class OptionSpecializedExpanderViewModel : OptionBaseViewModel, IOptionSpecializedExpanderViewModel
    {
        #region Properties
        /// <summary>
        /// With no initializer, the treatment starts at the zero value of OptionExpanderTreatment.
        /// </summary>
        private OptionExpanderTreatment _expanderTreatment;
        /// <inheritdoc/>
        public OptionExpanderTreatment ExpanderTreatment
        {
            get => _expanderTreatment;
            set => SetProperty(ref _expanderTreatment, value);
        }

        /// <summary>
        /// A new instance expands toward Right unless a caller sets another direction.
        /// </summary>
        private OptionLayoutPosition _expandDirection = OptionLayoutPosition.Right;
        /// <inheritdoc/>
        public OptionLayoutPosition ExpandDirection
        {
            get => _expandDirection;
            set => SetProperty(ref _expandDirection, value);
        }

        /// <summary>
        /// Typed as object, so any key is accepted with no check here. It starts null, and it can
        /// be set together with ImageSource because neither setter clears the other.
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

        /// <summary>
        /// The stretch defaults to Uniform and ImageSize to Medium, so an image gets these settings
        /// even when only its source or key is set.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;
        /// <inheritdoc/>
        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }

        /// <summary>
        /// With no initializer, the image position starts at the zero value of
        /// OptionLayoutPosition, not at Right as the expand direction does.
        /// </summary>
        private OptionLayoutPosition _imagePosition;
        /// <inheritdoc/>
        public OptionLayoutPosition ImagePosition
        {
            get => _imagePosition;
            set => SetProperty(ref _imagePosition, value);
        }

        private OptionImageSize _imageSize = OptionImageSize.Medium;
        /// <inheritdoc/>
        public OptionImageSize ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        private OptionImageSizeConstraint _imageSizeConstraint;
        /// <inheritdoc/>
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }

        /// <summary>
        /// The collection is created when the object is built, so Options is never null on a new
        /// instance. Items added or removed raise the ObservableCollection's own collection events,
        /// while replacing the whole collection goes through the setter.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();
        /// <inheritdoc/>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }

        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Vertical;
        /// <inheritdoc/>
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        /// <summary>
        /// Expanded and AutoExpand are stored separately, and setting AutoExpand does not change
        /// Expanded in this class.
        /// </summary>
        private bool _expanded;
        /// <inheritdoc/>
        public bool Expanded
        {
            get => _expanded;
            set => SetProperty(ref _expanded, value);
        }

        private bool _autoExpand;
        /// <inheritdoc/>
        public bool AutoExpand
        {
            get => _autoExpand;
            set => SetProperty(ref _autoExpand, value);
        }

        /// <summary>
        /// The control and content alignments all default to Stretch, while the button's vertical
        /// alignment and its content's vertical alignment default to Center.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        private OptionHorizontalAlignment _horizontalContentAlignment = OptionHorizontalAlignment.Stretch;
        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get => _horizontalContentAlignment;
            set => SetProperty(ref _horizontalContentAlignment, value);
        }

        private OptionVerticalAlignment _verticalContentAlignment = OptionVerticalAlignment.Stretch;
        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalContentAlignment
        {
            get => _verticalContentAlignment;
            set => SetProperty(ref _verticalContentAlignment, value);
        }

        private OptionHorizontalAlignment _horizontalButtonAlignment = OptionHorizontalAlignment.Stretch;
        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalButtonAlignment
        {
            get => _horizontalButtonAlignment;
            set => SetProperty(ref _horizontalButtonAlignment, value);
        }

        private OptionVerticalAlignment _verticalButtonAlignment = OptionVerticalAlignment.Center;
        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalButtonAlignment
        {
            get => _verticalButtonAlignment;
            set => SetProperty(ref _verticalButtonAlignment, value);
        }

        /// <summary>
        /// This field has no initializer, unlike the other alignments here, so it starts at the
        /// zero value of OptionHorizontalAlignment.
        /// </summary>
        private OptionHorizontalAlignment _horizontalButtonContentAlignment;
        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalButtonContentAlignment
        {
            get => _horizontalButtonContentAlignment; 
            set => SetProperty(ref _horizontalButtonContentAlignment, value); 
        }

        private OptionVerticalAlignment _verticalButtonContentAlignment = OptionVerticalAlignment.Center;
        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalButtonContentAlignment
        {
            get => _verticalButtonContentAlignment;
            set => SetProperty(ref _verticalButtonContentAlignment, value);
        }

        private bool _headerCondensed;
        /// <inheritdoc/>
        public bool HeaderCondensed
        {
            get => _headerCondensed;
            set => SetProperty(ref _headerCondensed, value);
        }

        /// <summary>
        /// The header option starts null, so code that reads it must handle an expander with no
        /// header. It is a separate object and is not added to Options by this class.
        /// </summary>
        private IOptionBaseViewModel _headerOption;
        /// <inheritdoc/>
        public IOptionBaseViewModel HeaderOption
        {
            get => _headerOption;
            set => SetProperty(ref _headerOption, value);
        }

        #endregion
    }
}
