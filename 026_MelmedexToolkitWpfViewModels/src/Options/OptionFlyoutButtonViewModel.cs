using System.Collections.ObjectModel;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Defines an option that can contains sub-options
    /// </summary>
    public class OptionFlyoutButtonViewModel : OptionBaseViewModel, IOptionFlyoutButtonViewModel
    {
        /// <summary>
        /// Every field starts at its type's default unless set here, so an unset enum field holds
        /// the member valued zero and an unset reference is null until assigned.
        /// </summary>
        private string _text;
        private object _imageKey;
        private object _imageSource;
        /// <summary>
        /// The image fills its area and may be cropped by default, rather than being letterboxed.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.UniformToFill;
        private OptionImageSizeConstraint _imageSizeConstraint;
        /// <summary>
        /// Defaults to the small image size; the constraint and position below keep their zero
        /// defaults.
        /// </summary>
        private OptionImageSize _imageSize = OptionImageSize.Small;
        private OptionLayoutPosition _imagePosition;
        /// <summary>
        /// The carat shows by default and sits to the right of the content, with ShowCarat able to
        /// hide it.
        /// </summary>
        private OptionLayoutPosition _caratPosition = OptionLayoutPosition.Right;
        private bool _showCarat = true;
        /// <summary>
        /// Content aligns to the top-left corner by default, matching the halo option's defaults.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Left;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Top;
        /// <summary>
        /// Created empty so bindings and callers can add sub-options at once without a null check;
        /// a new collection set later replaces this one.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options = new();
        private OptionLayoutOrientation _orientation;
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        private OptionTextAlignment _textAlignment;
        private OptionTextTrimming _textTrimming;
        /// <summary>
        /// The sub-option list opens below the button by default.
        /// </summary>
        private OptionPlacementMode _dropdownPlacement = OptionPlacementMode.Bottom;
        private OptionButtonTreatment _buttonTreatment;
        private OptionButtonTextType _buttonTextType;
        private OptionFlyoutTreatment _flyoutTreatment;
        private OptionBackgroundAnimation _animation;
        /// <summary>
        /// Only the vertical scrollbar is set to hidden by default; the horizontal one keeps the
        /// zero value of its enum.
        /// </summary>
        private OptionScrollBarVisibility _verticalScrollVisibility = OptionScrollBarVisibility.Hidden;
        private OptionVerticalScrollPosition _verticalScrollPosition;
        private OptionScrollBarVisibility _horizontalScrollVisibility;
        private OptionHorizontalScrollPosition _horizontalScrollPosition;
        private bool _readOnly;
        private ICommand _command;
        private object _commandParameter;
        /// <summary>
        /// Focus moves into the flyout on opening unless turned off.
        /// </summary>
        private bool _autoFocus = true;
        /// <summary>
        /// Pinned and Opened start false, so the flyout is closed and unpinned until set.
        /// </summary>
        private bool _pinned;
        private bool _opened;

        /// <summary>
        /// Option buttons contained in this option
        /// </summary>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get => _options;
            // Assigning a new collection raises a change for Options itself; adding to or removing
            // from the current collection raises only that collection's own change events, not
            // this property's.
            set => SetProperty(ref _options, value);
        }
        /// <summary>
        /// Option layout orientation
        /// </summary>
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }
        /// <summary>
        /// Option text
        /// </summary>
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
        /// <summary>
        /// Option image key to retrieve the image in the application resources. Example: Melmedex.Common.ToolkitApp.Internals.dll;component/Resources/MasterImages/Add_32x32.png
        /// </summary>
        public object ImageKey
        {
            get => _imageKey;
            // ImageKey and ImageSource are stored separately and neither clears the other; both
            // may hold values at the same time.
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
        /// Option carat position
        /// </summary>
        public OptionLayoutPosition CaratPosition
        {
            get => _caratPosition;
            set => SetProperty(ref _caratPosition, value);
        }
        /// <summary>
        /// Defines if carat should be visible
        /// </summary>
        public bool ShowCarat
        {
            get => _showCarat;
            set => SetProperty(ref _showCarat, value);
        }
        /// <summary>
        /// Option alignment of contents inside the option horizontally
        /// </summary>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }
        /// <summary>
        /// Option alignment of contents inside the option vertically
        /// </summary>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }
        /// <summary>
        /// Option text wrapping
        /// </summary>
        public OptionTextWrapping TextWrapping
        {
            get => _textWrapping;
            set => SetProperty(ref _textWrapping, value);
        }
        /// <summary>
        /// Option text alignment
        /// </summary>
        public OptionTextAlignment TextAlignment
        {
            get => _textAlignment;
            set => SetProperty(ref _textAlignment, value);
        }
        /// <summary>
        /// Option text trimming
        /// </summary>
        public OptionTextTrimming TextTrimming
        {
            get => _textTrimming;
            set => SetProperty(ref _textTrimming, value);
        }
        /// <summary>
        /// Position location mode of dropdown
        /// </summary>
        public OptionPlacementMode DropdownPlacement
        {
            get => _dropdownPlacement;
            set => SetProperty(ref _dropdownPlacement, value);
        }
        /// <summary>
        /// Button treatment when sutatible for button
        /// </summary>
        public OptionButtonTreatment ButtonTreatment
        {
            get => _buttonTreatment;
            set => SetProperty(ref _buttonTreatment, value);
        }
        /// <summary>
        /// Option button tex type
        /// </summary>
        public OptionButtonTextType ButtonTextType
        {
            get => _buttonTextType;
            set => SetProperty(ref _buttonTextType, value);
        }
        /// <summary>
        /// Option flyout treatment
        /// </summary>
        public OptionFlyoutTreatment FlyoutTreatment
        {
            get => _flyoutTreatment;
            set => SetProperty(ref _flyoutTreatment, value);
        }
        /// <summary>
        /// Option background animation when supported
        /// </summary>
        public OptionBackgroundAnimation Animation
        {
            get => _animation;
            set => SetProperty(ref _animation, value);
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
        /// Option readonly
        /// </summary>
        public bool ReadOnly
        {
            get => _readOnly;
            set => SetProperty(ref _readOnly, value);
        }
        /// <summary>
        /// Option command
        /// </summary>
        public ICommand Command
        {
            get => _command;
            // Replacing the command raises a change so bound controls pick up the new command.
            set => SetProperty(ref _command, value);
        }
        /// <summary>
        /// Option command parameter
        /// </summary>
        public object CommandParameter
        {
            get => _commandParameter;
            set => SetProperty(ref _commandParameter, value);
        }
        /// <summary>
        /// Defines if the flyout should automatically get focus when it is opened
        /// </summary>
        public bool AutoFocus
        {
            get => _autoFocus;
            set => SetProperty(ref _autoFocus, value);
        }
        /// <summary>
        /// Defines if flyout is opened
        /// </summary>
        public bool Opened
        {
            get => _opened;
            // Raised like any other property, so whatever opens or closes the flyout sees the new
            // state through the change notification.
            set => SetProperty(ref _opened, value);
        }

        /// <summary>
        /// Defines if flyout is pinned: remains visible despite not being hovered anymore
        /// </summary>
        public bool Pinned
        {
            get => _pinned;
            // Pinned is stored independently of Opened and neither setter changes the other.
            set => SetProperty(ref _pinned, value);
        }
    }
}
