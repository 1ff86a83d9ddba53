using System.Collections.ObjectModel;
using System.Linq;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Defines an option that uses the Halo
    /// </summary>
    public class OptionHaloButtonViewModel : OptionBaseViewModel, IOptionHaloButtonViewModel
    {
        /// <summary>
        /// Fields without an initializer hold their type's default: the zero enum member, false or
        /// null.
        /// </summary>
        private OptionHaloButtonShape _buttonShape;
        private OptionHaloButtonSize _buttonSize;
        private OptionHaloSeparation _haloSeparation;
        private OptionHaloSize _haloSize;
        private OptionHaloType _haloType;
        /// <summary>
        /// Content aligns to the top-left corner by default, as in the flyout option.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Left;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Top;
        /// <summary>
        /// Opened, Checked and StaysOpen all start false, so the halo begins closed and unchecked.
        /// </summary>
        private bool _opened;
        private object _imageKey;
        private object _imageSource;
        /// <summary>
        /// The image fills its area and may be cropped by default; the size defaults to small.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.UniformToFill;
        private OptionImageSizeConstraint _imageSizeConstraint;
        private OptionImageSize _imageSize = OptionImageSize.Small;
        private OptionLayoutPosition _imagePosition;
        private OptionButtonTreatment _buttonTreatment;
        private bool _checked;
        private bool _staysOpen;
        /// <summary>
        /// Only the vertical scrollbar is set to hidden by default; the horizontal one keeps the
        /// zero value of its enum.
        /// </summary>
        private OptionScrollBarVisibility _verticalScrollVisibility = OptionScrollBarVisibility.Hidden;
        private OptionVerticalScrollPosition _verticalScrollPosition;
        private OptionScrollBarVisibility _horizontalScrollVisibility;
        private OptionHorizontalScrollPosition _horizontalScrollPosition;
        /// <summary>
        /// Created empty so child options can be added immediately without a null check; unlike the
        /// flyout option, its items are radial buttons.
        /// </summary>
        private ObservableCollection<IRadialButtonBaseViewModel> _options = new();


        /// <summary>
        /// Button shape
        /// </summary>
        public OptionHaloButtonShape ButtonShape
        {
            get => _buttonShape;
            set => SetProperty(ref _buttonShape, value);
        }
        /// <summary>
        /// Button size
        /// </summary>
        public OptionHaloButtonSize ButtonSize
        {
            get => _buttonSize;
            set => SetProperty(ref _buttonSize, value);
        }
        /// <summary>
        /// Halo separation
        /// </summary>
        public OptionHaloSeparation HaloSeparation
        {
            get => _haloSeparation;
            set => SetProperty(ref _haloSeparation, value);
        }
        /// <summary>
        /// Halo size
        /// </summary>
        public OptionHaloSize HaloSize
        {
            get => _haloSize;
            set => SetProperty(ref _haloSize, value);
        }
        /// <summary>
        /// Halo type
        /// </summary>
        public OptionHaloType HaloType
        {
            get => _haloType;
            set => SetProperty(ref _haloType, value);
        }
        /// <summary>
        /// Defines if halo is opened. Configured down from parent.
        /// </summary>
        public bool Opened
        {
            get => _opened;
            // Raised through SetProperty, so the parent that sets this value refreshes the screen
            // through the change notification.
            set => SetProperty(ref _opened, value);
        }
        /// <summary>
        /// Halo alignment of contents inside the option horizontally
        /// </summary>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }
        /// <summary>
        /// Halo alignment of contents inside the option vertically
        /// </summary>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }
        /// <summary>
        /// Option image key to retrieve the image in the application resources. Example: Melmedex.Common.ToolkitApp.Internals.dll;component/Resources/MasterImages/Add_32x32.png
        /// </summary>
        public object ImageKey
        {
            get => _imageKey;
            set => SetProperty(ref _imageKey, value);
        }
        /// <summary>
        /// Option image source to use instead of image key. Example: http://...
        /// </summary>
        public object ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }
        /// <summary>
        /// Option image stretch method
        /// </summary>
        public OptionStretch ImageStretch
        {
            get => _imageStretch;
            set => SetProperty(ref _imageStretch, value);
        }
        /// <summary>
        /// Option image size
        /// </summary>
        public OptionImageSize ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }
        /// <summary>
        /// Option image size contraint
        /// </summary>
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get => _imageSizeConstraint;
            set => SetProperty(ref _imageSizeConstraint, value);
        }
        /// <summary>
        /// Option image position
        /// </summary>
        public OptionLayoutPosition ImagePosition
        {
            get => _imagePosition;
            set => SetProperty(ref _imagePosition, value);
        }
        /// <summary>
        /// Option button treatment
        /// </summary>
        public OptionButtonTreatment ButtonTreatment
        {
            get => _buttonTreatment;
            set => SetProperty(ref _buttonTreatment, value);
        }
        /// <summary>
        /// Check state of button
        /// </summary>
        public bool Checked
        {
            get => _checked;
            // Checked is stored independently of Opened; neither setter changes the other.
            set => SetProperty(ref _checked, value);
        }
        /// <summary>
        /// Define if option stays opened when clicked
        /// </summary>
        public bool StaysOpen
        {
            get => _staysOpen;
            // Only stores the flag; nothing here closes the halo on click, so whatever handles the
            // click must read this value.
            set => SetProperty(ref _staysOpen, value);
        }
        /// <summary>
        /// Option vertical scrollbar visibility
        /// </summary>
        public OptionScrollBarVisibility VerticalScrollVisibility
        {
            get => _verticalScrollVisibility;
            set => SetProperty(ref _verticalScrollVisibility, value);
        }
        /// <summary>
        /// Option vertical scroll position
        /// </summary>
        public OptionVerticalScrollPosition VerticalScrollPosition
        {
            get => _verticalScrollPosition;
            set => SetProperty(ref _verticalScrollPosition, value);
        }
        /// <summary>
        /// Option horizontal scrollbar visibility
        /// </summary>
        public OptionScrollBarVisibility HorizontalScrollVisibility
        {
            get => _horizontalScrollVisibility;
            set => SetProperty(ref _horizontalScrollVisibility, value);
        }
        /// <summary>
        /// Option horizontal scroll position
        /// </summary>
        public OptionHorizontalScrollPosition HorizontalScrollPosition
        {
            get => _horizontalScrollPosition;
            set => SetProperty(ref _horizontalScrollPosition, value);
        }
        /// <summary>
        /// Child options
        /// </summary>
        public ObservableCollection<IRadialButtonBaseViewModel> Options
        {
            get => _options;
            // Replacing the collection raises a change for Options; changes to the items inside
            // are reported only by the collection itself.
            set => SetProperty(ref _options, value);
        }
    }
}
